/*
 * Caching decorator for the nullable boolean temporary flag. Value defers to GetOrAdd, handing it
 * a delegate that reads the wrapped provider and this decorator instance.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedTemporaryProvider : ITemporaryProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly ITemporaryProvider _temporaryProvider;

    public CachedTemporaryProvider(ITemporaryProvider temporaryProvider, Caching.Contracts.ICachingService cachingService)
    {
        _temporaryProvider = temporaryProvider;
        _cachingService = cachingService;
    }

    public bool? Value => _cachingService.GetOrAdd(() => _temporaryProvider.Value, default, this);
}
