/*
 * Wraps the license value string provider so reads pass through the shared caching service.
 * GetOrAdd gets a delegate calling the inner provider, a default second argument and this instance
 * as the third.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedXentryLicenseValueProvider : IXentryLicenseValueProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IXentryLicenseValueProvider _xentryLicenseValueProvider;

    public CachedXentryLicenseValueProvider(IXentryLicenseValueProvider xentryLicenseValueProvider, Caching.Contracts.ICachingService cachingService)
    {
        _xentryLicenseValueProvider = xentryLicenseValueProvider;
        _cachingService = cachingService;
    }

    public string Value => _cachingService.GetOrAdd(() => _xentryLicenseValueProvider.Value, default, this);
}
