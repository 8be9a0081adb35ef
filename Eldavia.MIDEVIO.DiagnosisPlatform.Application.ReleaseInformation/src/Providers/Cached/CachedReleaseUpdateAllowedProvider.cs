/*
 * Decorates another release-update-allowed provider so that its nullable flag comes through the
 * caching service in ExpireTime mode with an argument of 60.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedReleaseUpdateAllowedProvider : IReleaseUpdateAllowedProvider
{
  #region Fields
  private readonly ICachingService _cachingService;
  private readonly IReleaseUpdateAllowedProvider _releaseUpdateAllowedProvider;
  #endregion

  #region Constructors
  public CachedReleaseUpdateAllowedProvider(
    IReleaseUpdateAllowedProvider releaseUpdateAllowedProvider,
    ICachingService cachingService)
  {
    _cachingService                = cachingService;
    _releaseUpdateAllowedProvider = releaseUpdateAllowedProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// Because the wrapped read sits in a lambda, the wrapped provider's Value runs only when the
  /// caching service calls the factory, not on every read of this property.
  /// </summary>
  public bool? Value =>
    _cachingService.GetOrAdd(() => _releaseUpdateAllowedProvider.Value, CachingMode.ExpireTime, this, 60L);
  #endregion
}
