using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached hardware id.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="hardwareIdProvider">The hardware id provider.</param>
public class CachedHardwareIdProvider(ICachingService cachingService, IHardwareIdProvider hardwareIdProvider)
    : IHardwareIdProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => hardwareIdProvider.Value, CachingMode.Once, this);
}
