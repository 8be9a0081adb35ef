using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;

/// <summary>
/// The service to get the proxy auto configuration url.
/// </summary>
public class CachedConfigUrlProvider : IConfigUrlProvider
{
    private readonly IConfigUrlProvider _configUrlProvider;
    private readonly ICachingService _cachingService;

    /// <summary>
    /// Initializes a new instance of the <see cref="CachedConfigUrlProvider"/> class.
    /// </summary>
    /// <param name="configUrlProvider">The config url provider.</param>
    /// <param name="cachingService">the caching service.</param>
    public CachedConfigUrlProvider(IConfigUrlProvider configUrlProvider, ICachingService cachingService)
    {
        _configUrlProvider = configUrlProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// Gets the proxy auto configuration url.
    /// </summary>
    /// <returns>The Url if found, otherwise <c>null</c>.</returns>
    public string? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() => { return _configUrlProvider.Value; }, CachingMode.Never, this, 0L);
        }
    }
}
