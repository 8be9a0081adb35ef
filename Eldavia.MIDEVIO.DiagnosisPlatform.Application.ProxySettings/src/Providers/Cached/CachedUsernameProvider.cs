/*
 * Decorates another IUsernameProvider, so every read of Value passes through
 * ICachingService.GetOrAdd and yields the inner provider's username as governed by the caching
 * service.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached
{
    public class CachedUsernameProvider : IUsernameProvider
    {
        private readonly IUsernameProvider _usernameProvider;
        private readonly ICachingService _cachingService;

        public CachedUsernameProvider(IUsernameProvider usernameProvider,
            ICachingService cachingService)
        {
            _usernameProvider = usernameProvider;
            _cachingService = cachingService;
        }

        /// <summary>
        /// The inner provider is queried only when GetOrAdd runs the lambda; CachingMode.Never,
        /// this instance and 0L are supplied with it.
        /// </summary>
        public string Value => _cachingService.GetOrAdd(() => _usernameProvider.Value, CachingMode.Never, this, 0L);
    }
}
