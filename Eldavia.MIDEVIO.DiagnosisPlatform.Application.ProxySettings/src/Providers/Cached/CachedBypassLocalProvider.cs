using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;
    
/// <summary>
/// The service to get the automatic proxy bypass for addresses.
/// </summary>
public class CachedBypassLocalProvider : IBypassLocalProvider
{
    private readonly IBypassLocalProvider _bypassLocalProvider;
    private readonly ICachingService _cachingService;

    /// <summary>
    /// Initializes a new instance of the <see cref="CachedBypassLocalProvider" /> class.
    /// </summary>
    /// <param name="bypassLocalProvider">The local bypass provider.</param>
    /// <param name="cachingService">The caching service.</param>
    public CachedBypassLocalProvider(IBypassLocalProvider bypassLocalProvider, ICachingService cachingService)
    {
        _bypassLocalProvider = bypassLocalProvider;
        _cachingService = cachingService;
    }
    
    /// <summary>
    /// Gets automatic proxy bypass for addresses.
    /// </summary>
    public bool? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() => { return _bypassLocalProvider.Value; }, CachingMode.Never, this, 0L);
        }
    }
}
