/*
 * Decorates another IOnlineProvider so that each read of Value goes through
 * ICachingService.GetOrAdd, with CachingMode.Never and this instance.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers.Cached;

public class CachedOnlineProvider : IOnlineProvider
{
    private readonly ICachingService _cachingService;
    private readonly IOnlineProvider _onlineProvider;

    public CachedOnlineProvider(IOnlineProvider onlineProvider, ICachingService cachingService)
    {
        _onlineProvider = onlineProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// The online probe behind the inner provider runs only when the caching service calls this
    /// factory.
    /// </summary>
    public bool? Value => _cachingService.GetOrAdd(() => _onlineProvider.Value, CachingMode.Never, this);
}
