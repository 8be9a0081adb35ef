/*
 * Caching decorator for the freeze date. Value forwards to GetOrAdd with a delegate over the
 * wrapped provider, default as the second argument and this instance as the third.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedFreezeDateProvider : IFreezeDateProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IFreezeDateProvider _freezeDateProvider;

    public CachedFreezeDateProvider(IFreezeDateProvider freezeDateProvider, Caching.Contracts.ICachingService cachingService)
    {
        _freezeDateProvider = freezeDateProvider;
        _cachingService = cachingService;
    }

    public DateTime? Value => _cachingService.GetOrAdd(() => _freezeDateProvider.Value, default, this);
}
