/*
 * Wraps another SD limit provider so that its value is fetched through the caching service instead
 * of being recomputed on every read.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers.Cached;

public class CachedSdLimitProvider : ISdLimitProvider
{
    private readonly ICachingService _cachingService;
    private readonly ISdLimitProvider _sdLimitProvider;

    public CachedSdLimitProvider(ISdLimitProvider sdLimitProvider, ICachingService cachingService)
    {
        _cachingService = cachingService;
        _sdLimitProvider = sdLimitProvider;
    }

    /// <summary>
    /// The inner provider runs only inside the factory lambda; CachingMode.Once and this instance
    /// go to the caching service, which decides how long the value is kept.
    /// </summary>
    public int? Value =>
        _cachingService.GetOrAdd(() => _sdLimitProvider.Value, CachingMode.Once, this);
}
