using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers.Cached;

/// <summary>
/// Provides cached recovery version.
/// </summary>
/// <param name="cachingService">Cache service backend for caching values.</param>
/// <param name="recoveryVersionProvider">Recovery version provider.</param>
public class CachedRecoveryVersionProvider(ICachingService cachingService, IRecoveryVersionProvider recoveryVersionProvider)
    : IRecoveryVersionProvider
{
    /// <inheritdoc />
    public string? Value => cachingService.GetOrAdd(() => recoveryVersionProvider.Value, CachingMode.Once, this);
}
