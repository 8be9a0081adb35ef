using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached system number.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="systemNumberProvider">The system number provider.</param>
public class CachedSystemNumberProvider(ICachingService cachingService, ISystemNumberProvider systemNumberProvider)
    : ISystemNumberProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => systemNumberProvider.Value, CachingMode.Once, this);
}
