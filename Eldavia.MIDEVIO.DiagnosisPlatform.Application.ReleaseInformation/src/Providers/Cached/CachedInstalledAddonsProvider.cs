/*
 * Decorates another installed add-ons provider and serves its collection of integers through the
 * caching service in ExpireTime mode with an argument of 60.
 */
using System.Collections.Generic;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedInstalledAddonsProvider : IInstalledAddonsProvider
{
  #region Fields
  private readonly ICachingService _cachingService;
  private readonly IInstalledAddonsProvider _installedAddonsProvider;
  #endregion

  #region Constructors
  public CachedInstalledAddonsProvider(
    IInstalledAddonsProvider installedAddonsProvider,
    ICachingService cachingService)
  {
    _cachingService                = cachingService;
    _installedAddonsProvider = installedAddonsProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// The wrapped provider is reached only through this lambda, so it is queried only when the
  /// caching service invokes the factory.
  /// </summary>
  public IReadOnlyCollection<int> Value =>
    _cachingService.GetOrAdd(() => _installedAddonsProvider.Value, CachingMode.ExpireTime, this, 60L);
  #endregion
}
