using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached serial number.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="serialNumberProvider">The serial number provider.</param>
public class CachedSerialNumberProvider(ICachingService cachingService, ISerialNumberProvider serialNumberProvider)
    : ISerialNumberProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => serialNumberProvider.Value, CachingMode.Once, this);
}
