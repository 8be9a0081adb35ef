/*
 * Decorates another release version provider and serves its nullable version string through the
 * caching service in ExpireTime mode with an argument of 60.
 */
using System.Runtime.Versioning;

using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedReleaseVersionProvider : IReleaseVersionProvider
{
  #region Fields
  private readonly ICachingService _cachingService;
  private readonly IReleaseVersionProvider _releaseVersionProvider;
  #endregion

  #region Constructors
  public CachedReleaseVersionProvider(IReleaseVersionProvider releaseVersionProvider, ICachingService cachingService)
  {
    _cachingService          = cachingService;
    _releaseVersionProvider = releaseVersionProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// The lambda keeps the wrapped read deferred, so the inner provider is consulted only when the
  /// caching service invokes the factory.
  /// </summary>
  public string? Value => _cachingService.GetOrAdd(
    () => _releaseVersionProvider.Value,
    CachingMode.ExpireTime,
    this,
    60L);
  #endregion
}
