/*
 * Decorates another release-update-mandatory provider so that its nullable flag comes through the
 * caching service in ExpireTime mode with an argument of 60.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedReleaseUpdateMandatoryProvider : IReleaseUpdateMandatoryProvider
{
  #region Fields
  private readonly ICachingService _cachingService;
  private readonly IReleaseUpdateMandatoryProvider _releaseUpdateMandatoryProvider;
  #endregion

  #region Constructors
  public CachedReleaseUpdateMandatoryProvider(
    IReleaseUpdateMandatoryProvider releaseUpdateMandatoryProvider,
    ICachingService cachingService)
  {
    _cachingService                = cachingService;
    _releaseUpdateMandatoryProvider = releaseUpdateMandatoryProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// Because the wrapped read sits in a lambda, the wrapped provider's Value runs only when the
  /// caching service calls the factory, not necessarily on every read of this property.
  /// </summary>
  public bool? Value =>
    _cachingService.GetOrAdd(() => _releaseUpdateMandatoryProvider.Value, CachingMode.ExpireTime, this, 60L);
  #endregion
}
