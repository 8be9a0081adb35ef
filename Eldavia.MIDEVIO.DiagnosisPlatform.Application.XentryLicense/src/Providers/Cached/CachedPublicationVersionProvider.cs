/*
 * Decorates a publication version provider. Each Value read calls GetOrAdd on the caching service
 * with a delegate that fetches the nullable integer from the wrapped provider, plus default and
 * this.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedPublicationVersionProvider : IPublicationVersionProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IPublicationVersionProvider _publicationVersionProvider;

    public CachedPublicationVersionProvider(IPublicationVersionProvider publicationVersionProvider, Caching.Contracts.ICachingService cachingService)
    {
        _publicationVersionProvider = publicationVersionProvider;
        _cachingService = cachingService;
    }

    public int? Value => _cachingService.GetOrAdd(() => _publicationVersionProvider.Value, default, this);
}
