/*
 * Wraps another version provider so reads of its value go through the caching service instead of
 * straight to the inner provider, both supplied through the constructor.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Cached;

public class CachedVersionProvider : IVersionProvider
{
    private readonly ICachingService _cachingService;
    private readonly IVersionProvider _versionProvider;

    public CachedVersionProvider(IVersionProvider versionProvider, ICachingService cacheService)
    {
        _versionProvider = versionProvider;
        _cachingService = cacheService;
    }
    
    /// <summary>
    /// The lambda leaves the inner read to the caching service, called with CachingMode.Once and
    /// this instance.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public VersionModel? Value => _cachingService.GetOrAdd(() => _versionProvider.Value,
        CachingMode.Once, this);
}
