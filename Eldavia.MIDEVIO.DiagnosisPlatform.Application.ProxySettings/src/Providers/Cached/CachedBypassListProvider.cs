using System.Collections.Generic;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;

/// <summary>
/// The service to get a list of sites that are accessed without the proxy server.
/// </summary>
public class CachedBypassListProvider : IBypassListProvider
{
    private readonly IBypassListProvider _bypassListProvider;

    private readonly ICachingService _cachingService;

    /// <summary>
    /// Initializes a new instance of the <see cref="CachedBypassListProvider" /> class.
    /// </summary>
    /// <param name="bypassListProvider">The bypass list provider.</param>
    /// <param name="cachingService">The caching service.</param>
    public CachedBypassListProvider(IBypassListProvider bypassListProvider, ICachingService cachingService)
    {
        _bypassListProvider = bypassListProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// Gets a list of sites that are accessed without the proxy server.
    /// </summary>
    /// <returns>The bypass list if found, otherwise <c>null</c>.</returns>
    public IReadOnlyCollection<string>? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() => { return _bypassListProvider.Value; }, CachingMode.Never, this, 0L);
        }
    }
}
