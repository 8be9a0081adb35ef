using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using System.Runtime.Versioning;
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers.Cached
{
    /// <summary>
    /// Provider class to return cached basis setup status value.
    /// </summary>
    /// <remarks>
    /// Initializes a new basis setup provider instance.
    /// </remarks>
    /// <param name="basisSetupProvider">Provider to return the basis setup status indicator.</param>
    /// <param name="cacheService">The caching service.</param>
    internal class CachedBasisSetupProvider(
        IBasisSetupProvider basisSetupProvider,
        ICachingService cacheService) : IBasisSetupProvider
    {
        private readonly IBasisSetupProvider _basisSetupProvider = basisSetupProvider;
        private readonly ICachingService _cachingService = cacheService;

        /// <summary>
        /// Gets the basis setup status.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public bool? Value
        {
            get => _cachingService.GetOrAdd(() => _basisSetupProvider.Value, CachingMode.Once, this);
        }
    }
}
