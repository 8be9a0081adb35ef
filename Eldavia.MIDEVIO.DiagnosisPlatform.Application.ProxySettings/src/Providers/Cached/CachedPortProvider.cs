/*
 * Decorates another IPortProvider, routing each read of the nullable port through
 * ICachingService.GetOrAdd, with the inner provider's Value as the factory.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached
{
    public class CachedPortProvider : IPortProvider
    {
        private readonly IPortProvider _portProvider;
        private readonly ICachingService _cachingService;

        public CachedPortProvider(IPortProvider portProvider,
            ICachingService cachingService)
        {
            _portProvider = portProvider;
            _cachingService = cachingService;
        }

        /// <summary>
        /// The lambda defers reading the inner port until GetOrAdd invokes it; this instance and 0L
        /// go with CachingMode.Never.
        /// </summary>
        public int? Value => _cachingService.GetOrAdd(() => _portProvider.Value, CachingMode.Never, this, 0L);
    }
}
