/*
 * Decorates an inner creation date provider. Each read of the nullable date goes through the
 * caching service's GetOrAdd, which gets a delegate calling the inner provider plus this instance.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedCreationDateProvider : ICreationDateProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly ICreationDateProvider _creationDateProvider;

    public CachedCreationDateProvider(ICreationDateProvider creationDateProvider, Caching.Contracts.ICachingService cachingService)
    {
        _creationDateProvider = creationDateProvider;
        _cachingService = cachingService;
    }

    public DateTime? Value => _cachingService.GetOrAdd(() => _creationDateProvider.Value, default, this);
}
