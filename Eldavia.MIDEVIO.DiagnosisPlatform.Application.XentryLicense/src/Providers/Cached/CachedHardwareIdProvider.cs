/*
 * Wraps a hardware id provider so the string is obtained through the caching service's GetOrAdd,
 * passing a delegate that reads the inner provider and this decorator instance.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedHardwareIdProvider : IHardwareIdProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IHardwareIdProvider _hardwareIdProvider;

    public CachedHardwareIdProvider(IHardwareIdProvider hardwareIdProvider, Caching.Contracts.ICachingService cachingService)
    {
        _hardwareIdProvider = hardwareIdProvider;
        _cachingService = cachingService;
    }

    public string Value => _cachingService.GetOrAdd(() => _hardwareIdProvider.Value, default, this);
}
