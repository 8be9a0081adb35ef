/*
 * Caching decorator for the nullable start date. Each read is forwarded to GetOrAdd with a
 * delegate over the inner provider, default as the second argument and this instance.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedStartDateProvider : IStartDateProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IStartDateProvider _startDateProvider;

    public CachedStartDateProvider(IStartDateProvider startDateProvider, Caching.Contracts.ICachingService cachingService)
    {
        _startDateProvider = startDateProvider;
        _cachingService = cachingService;
    }

    public DateTime? Value => _cachingService.GetOrAdd(() => _startDateProvider.Value, default, this);
}
