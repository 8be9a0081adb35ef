/*
 * Decorates another release installation date provider and routes its Value through the caching
 * service in Once mode with a zero argument, rather than the ExpireTime mode with 60 that most
 * wrappers of this kind use.
 */
using System;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedReleaseInstallationDateProvider : IReleaseInstallationDateProvider
{
  #region Fields
  private readonly ICachingService _cachingService;
  private readonly IReleaseInstallationDateProvider _releaseInstallationDateProvider;
  #endregion

  #region Constructors
  public CachedReleaseInstallationDateProvider(
    IReleaseInstallationDateProvider releaseInstallationDateProvider,
    ICachingService cachingService)
  {
    _cachingService                  = cachingService;
    _releaseInstallationDateProvider = releaseInstallationDateProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// The wrapped read sits inside the lambda, so the inner provider runs only when the caching
  /// service calls the factory, and its nullable date is passed back unchanged.
  /// </summary>
  public DateTime? Value =>
    _cachingService.GetOrAdd(() => _releaseInstallationDateProvider.Value, CachingMode.Once, this, 0L);
  #endregion
}
