/*
 * Decorates another IAirplaneModeProvider by sending every read of Value through
 * ICachingService.GetOrAdd. It passes a factory that reads the inner provider, CachingMode.Never
 * and this instance.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers.Cached;

public class CachedAirplaneModeProvider : IAirplaneModeProvider
{
    private readonly ICachingService _cachingService;
    private readonly IAirplaneModeProvider _airplaneModeProvider;

    public CachedAirplaneModeProvider(IAirplaneModeProvider airplaneModeProvider, ICachingService cachingService)
    {
        _airplaneModeProvider = airplaneModeProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// The inner provider is read only when the caching service invokes the lambda. Whether a
    /// result is reused is decided inside ICachingService.
    /// </summary>
    public bool? Value =>
        _cachingService.GetOrAdd(() => _airplaneModeProvider.Value, CachingMode.Never, this);
}
