/*
 * Wraps another patches provider so that the hotfix list is fetched through the caching service
 * with a time-based mode rather than once.
 */
using System.Collections.Generic;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Cached;

public class CachedPatchesProvider : IPatchesProvider
{
    private readonly ICachingService _cachingService;
    private readonly IPatchesProvider _patchesProvider;

    public CachedPatchesProvider(IPatchesProvider patchesProvider, ICachingService cachingService)
    {
        _patchesProvider = patchesProvider;
        _cachingService = cachingService;
    }
    
    [SupportedOSPlatform("windows")]
    #pragma warning disable CS8603
    public IEnumerable<string?> Value => _cachingService.GetOrAdd(() => _patchesProvider.Value,
        CachingMode.ExpireTime, this, expireTime: 60);
    #pragma warning restore CS8603
}
