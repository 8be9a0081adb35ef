/*
 * Decorates another add-on topicality date provider by routing its Value through the caching
 * service in ExpireTime mode with an argument of 60, so repeated reads can be answered without
 * querying the wrapped provider.
 */
using System;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedAddonTopicalityDateProvider : IAddonTopicalityDateProvider
{
  #region Fields
  private readonly IAddonTopicalityDateProvider _addonSynchronizationProvider;
  private readonly ICachingService _cachingService;
  #endregion

  #region Constructors
  public CachedAddonTopicalityDateProvider(
    IAddonTopicalityDateProvider addonSynchronizationProvider,
    ICachingService cachingService)
  {
    _cachingService                = cachingService;
    _addonSynchronizationProvider = addonSynchronizationProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// The lambda defers the inner read, leaving it to the caching service to decide when the wrapped
  /// Value is actually fetched.
  /// </summary>
  public DateTime? Value =>
    _cachingService.GetOrAdd(() => _addonSynchronizationProvider.Value, CachingMode.ExpireTime, this, 60L);
  #endregion
}
