using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers.Cached;

/// <summary>
/// Provides cached version.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="versionProvider">Version provider.</param>
public class CachedVersionProvider(ICachingService cachingService, IVersionProvider versionProvider)
    : IVersionProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => versionProvider.Value, CachingMode.Once, this);
}
