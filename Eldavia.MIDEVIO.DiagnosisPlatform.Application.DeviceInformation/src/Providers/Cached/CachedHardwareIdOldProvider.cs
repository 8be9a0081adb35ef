using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the old hardware id through the cache; it is read on every call, since it follows the stored licence.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="hardwareIdOldProvider">The old hardware id provider.</param>
public class CachedHardwareIdOldProvider(ICachingService cachingService, IHardwareIdOldProvider hardwareIdOldProvider)
    : IHardwareIdOldProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => hardwareIdOldProvider.Value, CachingMode.Never, this);
}
