/*
 * Decorates another IPasswordProvider, so each read of Value goes through ICachingService.GetOrAdd
 * instead of directly to the inner provider, whose string is returned as the caching service
 * decides.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached
{
    public class CachedPasswordProvider : IPasswordProvider
    {
        private readonly IPasswordProvider _passwordProvider;
        private readonly ICachingService _cachingService;

        public CachedPasswordProvider(IPasswordProvider passwordProvider,
            ICachingService cachingService)
        {
            _passwordProvider = passwordProvider;
            _cachingService = cachingService;
        }

        /// <summary>
        /// The inner Value is read only if GetOrAdd calls the lambda; CachingMode.Never, this
        /// instance and 0L are passed alongside it.
        /// </summary>
        public string Value => _cachingService.GetOrAdd(() => _passwordProvider.Value, CachingMode.Never, this, 0L);
    }
}
