/*
 * Assembles a ProductModel from three separate providers: basis setup flag, installation
 * technology and product type. Every read of Value builds a new model and asks each sub-provider
 * in turn; whether those reads reach the registry or a cache depends on what is injected. The
 * finished model is logged at trace level before it is returned.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider to gather product information.
    /// </summary>
    public class ProductProvider(
        IProductTypeProvider productTypeProvider,
        IBasisSetupProvider basisSetupProvider,
        IInstallationTechnologyProvider installationTechnologyProvider,
        ILogger<ProductProvider> logger) : IProductProvider
    {
        private readonly IBasisSetupProvider _basisSetupProvider = basisSetupProvider;
        private readonly IInstallationTechnologyProvider _installationTechnologyProvider = installationTechnologyProvider;
        private readonly ILogger<ProductProvider> _logger = logger ?? NullLogger<ProductProvider>.Instance;
        private readonly IProductTypeProvider _productTypeProvider = productTypeProvider;
        /// <summary>
        /// Gets the product information.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public ProductModel Value
        {
            get => GetProductFromProviders();
        }

        /// <summary>
        /// Gets the product information from sub providers.
        /// </summary>
        [SupportedOSPlatform("windows")]
        private ProductModel GetProductFromProviders()
        {
            // Sub-providers are read in initializer order, basis setup first; IsBasisSetup takes
            // the nullable basis setup result unchanged, so a missing registry value stays null in
            // the model.
            var product = new ProductModel()
            {
                IsBasisSetup = _basisSetupProvider.Value,
                InstallationTechnology = _installationTechnologyProvider.Value,
                Type = _productTypeProvider.Value,
            };
            _logger.LogTrace("{Provider} return {Product}", nameof(ProductProvider), product);
            return product;
        }
    }
}
