/*
 * Wraps another authorization string provider. Value hands the caching service's GetOrAdd a
 * delegate that reads the wrapped provider, a default second argument and this instance, and
 * returns whatever GetOrAdd gives back.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedAuthorizationStringProvider : IAuthorizationStringProvider
{
    private readonly IAuthorizationStringProvider _authorizationStringProvider;
    private readonly Caching.Contracts.ICachingService _cachingService;

    public CachedAuthorizationStringProvider(IAuthorizationStringProvider authorizationStringProvider, Caching.Contracts.ICachingService cachingService)
    {
        _authorizationStringProvider = authorizationStringProvider;
        _cachingService = cachingService;
    }

    public string Value => _cachingService.GetOrAdd(() => _authorizationStringProvider.Value, default, this);
}
