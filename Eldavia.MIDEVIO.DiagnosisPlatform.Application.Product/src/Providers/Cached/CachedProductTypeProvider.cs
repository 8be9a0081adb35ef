using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers.Cached
{
    /// <summary>
    /// Provider class to return the cached product type.
    /// </summary>
    /// <remarks>
    /// Initializes a new product type provider instance.
    /// </remarks>
    /// <param name="productTypeProvider">Provider to return the product type.</param>
    /// <param name="cacheService">The caching service.</param>
    internal class CachedProductTypeProvider(
        IProductTypeProvider productTypeProvider,
        ICachingService cacheService) : IProductTypeProvider
    {
        private readonly ICachingService _cachingService = cacheService;
        private readonly IProductTypeProvider _productTypeProvider = productTypeProvider;

        /// <summary>
        /// Gets the product type.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public ProductType Value
        {
            get => _cachingService.GetOrAdd(() => _productTypeProvider.Value, CachingMode.Once, this);
        }
    }
}
