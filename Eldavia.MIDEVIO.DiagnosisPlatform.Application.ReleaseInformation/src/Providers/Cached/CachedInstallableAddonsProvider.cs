/*
 * Decorates another installable add-ons provider and passes its Value to the caching service as a
 * deferred factory.
 */
using System.Collections.Generic;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;

public class CachedInstallableAddonsProvider : IInstallableAddonsProvider
{
  #region Fields
  private readonly ICachingService _cachingService;
  private readonly IInstallableAddonsProvider _installableAddonsProvider;
  #endregion

  #region Constructors
  public CachedInstallableAddonsProvider(
    IInstallableAddonsProvider installableAddonsProvider,
    ICachingService cachingService)
  {
    _cachingService                = cachingService;
    _installableAddonsProvider = installableAddonsProvider;
  }
  #endregion

  #region Properties

  /// <summary>
  /// Unlike its sibling wrappers, this one uses CachingMode.Never with a zero argument; whether the
  /// factory runs on every read is decided by the caching service, not here.
  /// </summary>
  public IReadOnlyCollection<int> Value =>
    _cachingService.GetOrAdd(() => _installableAddonsProvider.Value, CachingMode.Never, this, 0L);
  #endregion
}
