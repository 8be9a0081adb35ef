/*
 * Wraps another display-version provider so that its read goes through the caching service. The
 * wrapped provider is passed in as a deferred lambda, together with CachingMode.Once and this
 * instance.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Cached;

internal class CachedDisplayVersionProvider : IDisplayVersionProvider
{
    private readonly ICachingService _cachingService;
    private readonly IDisplayVersionProvider _displayVersionProvider;

    public CachedDisplayVersionProvider(IDisplayVersionProvider displayVersionProvider,
        ICachingService cacheService)
    {
        _displayVersionProvider = displayVersionProvider;
        _cachingService = cacheService;
    }
    
    /// <summary>
    /// The lambda is handed over uncalled, so the caching service decides when the inner registry
    /// read and its logging actually run. Unlike the patches cache, no expiry time is given here.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public string? Value => _cachingService.GetOrAdd(
        () => _displayVersionProvider.Value,
        CachingMode.Once, this);
}
