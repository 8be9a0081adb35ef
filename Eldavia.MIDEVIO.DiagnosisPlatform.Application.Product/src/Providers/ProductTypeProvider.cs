using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider class to determine the product type.
    /// </summary>
    /// <remarks>
    /// Initializes a new product type provider instance.
    /// </remarks>
    /// <param name="registryService">Registry service to read information from registry.</param>
    /// <param name="logger">The logger.</param>
    internal class ProductTypeProvider(
        IRegistryService registryService,
        ILogger<ProductTypeProvider> logger) : IProductTypeProvider
    {
        private static readonly string _productRegistryValueString =
            "HKLM\\Software\\WOW6432Node\\Mercedes-Benz\\Installation Framework:Product";

        private static readonly Dictionary<string, ProductType> _knownProducts = new() {
            { "XENTRY Diagnosis", ProductType.XentryDiagnosis },
            { "XENTRY Pass Thru", ProductType.XentryPassThru },
        };
        private readonly ILogger<ProductTypeProvider> _logger = logger ?? NullLogger<ProductTypeProvider>.Instance;
        private readonly IRegistryService _registryService = registryService;

        /// <summary>
        /// Gets the product type.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public ProductType Value
        {
            get
            {
                var productType = GetProductTypeFromRegistry();
                _logger.LogDebug("{Provider} return {ProductType}", nameof(ProductTypeProvider), productType);
                return productType;
            }
        }

        /// <summary>
        /// Gets the installed product type from registry.
        /// </summary>
        /// <returns>Product type information, or <see cref="ProductType.Unknown"/> if information is not available or known..</returns>
        [SupportedOSPlatform("windows")]
        private ProductType GetProductTypeFromRegistry()
        {
            var product = _registryService.GetValueFromRegistryKey<string>(_productRegistryValueString);
            _logger.LogTrace("Value of {RegistryValue} is {AppType}", _productRegistryValueString, product);
            if (product is null) return ProductType.Unknown;
            return _knownProducts.TryGetValue(product, out ProductType productType) ? productType : ProductType.Unknown;
        }
    }
}
