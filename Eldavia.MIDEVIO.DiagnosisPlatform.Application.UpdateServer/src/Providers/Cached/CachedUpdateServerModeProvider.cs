/*
 * Decorates an IUpdateServerModeProvider so the mode is served through ICachingService; the
 * address provider also reads the mode, so both lookups can share a cached value.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers.Cached;

public class CachedUpdateServerModeProvider : IUpdateServerModeProvider
{
  private readonly ICachingService _cachingService;
  private readonly IUpdateServerModeProvider _updateServerModeProvider;

  public CachedUpdateServerModeProvider(
    IUpdateServerModeProvider updateServerModeProvider,
    ICachingService cachingService)
  {
    _updateServerModeProvider = updateServerModeProvider;
    _cachingService = cachingService;
  }

  /// <summary>
  /// Passing a lambda, not the value, keeps the file read inside the cache's control; this
  /// instance, ExpireTime and 60 are forwarded unchanged.
  /// </summary>
  public UpdateServerMode Value =>
    _cachingService.GetOrAdd(() => _updateServerModeProvider.Value, CachingMode.ExpireTime, this, 60);
}
