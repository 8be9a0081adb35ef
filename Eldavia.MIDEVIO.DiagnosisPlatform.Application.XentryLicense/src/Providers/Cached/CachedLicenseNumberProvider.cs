/*
 * Caching decorator for the nullable license number. Reads go through GetOrAdd with a delegate
 * over the wrapped provider, so the inner provider is called only if that delegate is invoked.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedLicenseNumberProvider : ILicenseNumberProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly ILicenseNumberProvider _licenseNumberProvider;

    public CachedLicenseNumberProvider(ILicenseNumberProvider licenseNumberProvider, Caching.Contracts.ICachingService cachingService)
    {
        _licenseNumberProvider = licenseNumberProvider;
        _cachingService = cachingService;
    }

    public int? Value => _cachingService.GetOrAdd(() => _licenseNumberProvider.Value, default, this);
}
