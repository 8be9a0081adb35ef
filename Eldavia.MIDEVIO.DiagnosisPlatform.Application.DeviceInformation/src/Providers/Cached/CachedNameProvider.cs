using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached system name.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="nameProvider">The system name provider.</param>
public class CachedNameProvider(ICachingService cachingService, INameProvider nameProvider)
    : INameProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => nameProvider.Value, CachingMode.Once, this);
}
