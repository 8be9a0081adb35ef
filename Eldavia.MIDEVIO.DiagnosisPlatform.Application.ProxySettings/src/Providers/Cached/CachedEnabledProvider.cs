/*
 * Decorates another IEnabledProvider, sending every read of Value through ICachingService.GetOrAdd
 * so the inner provider's nullable flag reaches callers according to the caching service's rules.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached
{
    public class CachedEnabledProvider : IEnabledProvider
    {
        private readonly IEnabledProvider _enabledProvider;
        private readonly ICachingService _cachingService;

        public CachedEnabledProvider(IEnabledProvider enabledProvider,
            ICachingService cachingService)
        {
            _enabledProvider = enabledProvider;
            _cachingService = cachingService;
        }

        /// <summary>
        /// The lambda postpones reading the inner provider until GetOrAdd invokes it; this instance
        /// and 0L accompany CachingMode.Never.
        /// </summary>
        public bool? Value => _cachingService.GetOrAdd(() => _enabledProvider.Value, CachingMode.Never, this, 0L);
    }
}
