/*
 * Decorates an IUpdateServerAddressProvider so that reads of the address go through
 * ICachingService instead of straight to the wrapped, file-backed provider.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers.Cached;

public class CachedUpdateServerAddressProvider : IUpdateServerAddressProvider
{
  private readonly ICachingService _cachingService;
  private readonly IUpdateServerAddressProvider _updateServerAddressProvider;

  public CachedUpdateServerAddressProvider(
    IUpdateServerAddressProvider updateServerAddressProvider,
    ICachingService cachingService)
  {
    _updateServerAddressProvider = updateServerAddressProvider;
    _cachingService = cachingService;
  }

  /// <summary>
  /// The lambda defers the inner lookup, so the wrapped provider runs only when the caching service
  /// wants a fresh value; this instance, CachingMode.ExpireTime and 60 are its other arguments.
  /// </summary>
  public string? Value =>
    _cachingService.GetOrAdd(() => _updateServerAddressProvider.Value, CachingMode.ExpireTime, this, 60);
}
