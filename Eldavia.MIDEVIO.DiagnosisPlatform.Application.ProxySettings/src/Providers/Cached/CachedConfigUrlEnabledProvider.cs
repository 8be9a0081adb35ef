using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;

/// <summary>
/// The service to get the proxy auto configuration state.
/// </summary>
public class CachedConfigUrlEnabledProvider : IConfigUrlEnabledProvider
{
    private readonly ICachingService _cachingService;
    private readonly IConfigUrlEnabledProvider _configUrlEnabledProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="CachedConfigUrlEnabledProvider"/> class.
    /// </summary>
    /// <param name="configUrlEnabledProvider">The config url enabled.</param>
    /// <param name="cachingService">The caching service.</param>
    public CachedConfigUrlEnabledProvider(IConfigUrlEnabledProvider configUrlEnabledProvider,
        ICachingService cachingService)
    {
        _configUrlEnabledProvider = configUrlEnabledProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// Gets the proxy state, if it is configured automatically.
    /// </summary>
    public bool? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() => { return _configUrlEnabledProvider.Value; }, CachingMode.Never, this, 0L);
        }
    }
}
