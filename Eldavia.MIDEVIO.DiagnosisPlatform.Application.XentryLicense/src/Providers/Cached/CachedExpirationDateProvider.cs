/*
 * Same decorator shape for the expiration date. The wrapped provider is reached only through the
 * delegate given to GetOrAdd, so it runs only if the caching service invokes that delegate.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedExpirationDateProvider : IExpirationDateProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IExpirationDateProvider _expirationDateProvider;

    public CachedExpirationDateProvider(IExpirationDateProvider expirationDateProvider, Caching.Contracts.ICachingService cachingService)
    {
        _expirationDateProvider = expirationDateProvider;
        _cachingService = cachingService;
    }

    public DateTime? Value => _cachingService.GetOrAdd(() => _expirationDateProvider.Value, default, this);
}
