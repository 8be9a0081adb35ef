using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;

/// <summary>
/// The cached service to get the automatically detected proxy state.
/// </summary>
public class CachedAutoDetectProvider : IAutoDetectProvider
{
    private readonly IAutoDetectProvider _autoDetectProvider;
    private readonly ICachingService _cachingService;

    /// <summary>
    /// Initializes a new instance of the <see cref="CachedAutoDetectProvider"/> class.
    /// </summary>
    /// <param name="autoDetectProvider">The auto detect provider.</param>
    /// <param name="cachingService">The caching service.</param>
    public CachedAutoDetectProvider(IAutoDetectProvider autoDetectProvider, ICachingService cachingService)
    {
        _autoDetectProvider = autoDetectProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// Gets the proxy state, if proxy is automatically detected by system.
    /// </summary>
    public bool? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() => { return _autoDetectProvider.Value; }, CachingMode.Never, this, 0L);
        }
    }
}
