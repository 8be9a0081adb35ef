using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;

/// <summary>
/// Provides the cached platform.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="platformProvider">The platform provider.</param>
public class CachedPlatformProvider(ICachingService cachingService, IPlatformProvider platformProvider)
    : IPlatformProvider
{
    /// <inheritdoc />
    public Platform Value => cachingService.GetOrAdd(() => platformProvider.Value, CachingMode.Once, this);
}
