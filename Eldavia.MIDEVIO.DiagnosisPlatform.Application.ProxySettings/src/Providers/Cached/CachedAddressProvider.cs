using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;

/// <summary>
/// The cached service to get the address of the manual configured proxy.
/// </summary>
public class CachedAddressProvider : IAddressProvider
{
    private readonly IAddressProvider _addressProvider;
    private readonly ICachingService _cachingService;

    /// <summary>
    /// Initializes a new instance of the <see cref="CachedAddressProvider"/> class.
    /// </summary>
    /// <param name="addressProvider">the address provider.</param>
    /// <param name="cachingService">The caching service.</param>
    public CachedAddressProvider(IAddressProvider addressProvider, ICachingService cachingService)
    {
        _addressProvider = addressProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// Gets the address of the manual configured proxy.
    /// </summary>
    /// <returns>The address if found, otherwise <c>null</c>.</returns>
    public string? Value
    {
        get
        {
            return _cachingService.GetOrAdd(() => { return _addressProvider.Value; }, CachingMode.Never, this, 0L);
        }
    }
}
