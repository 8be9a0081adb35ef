/*
 * Wraps another application id provider so that every read of Value goes through the caching
 * service. GetOrAdd receives a factory that reads the wrapped provider, the mode CachingMode.Never
 * and this instance, and its result is returned unchanged.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

/// <inheritdoc />
public class CachedApplicationIdProvider : IApplicationIdProvider
{
    /// <summary>
    /// The wrapped provider is read only inside the factory handed to the caching service, never
    /// directly by this class.
    /// </summary>
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ICachingService _cachingService;
    /// <summary>
    /// Initializes a new instance of the <see cref="CachedApplicationIdProvider"/> class.
    /// </summary>
    public CachedApplicationIdProvider(IApplicationIdProvider applicationIdProvider, ICachingService cachingService)
    {
        _applicationIdProvider = applicationIdProvider;
        _cachingService = cachingService;
    }

    /// <inheritdoc />
    public int? Value =>
        _cachingService.GetOrAdd(
            () => _applicationIdProvider.Value,
            CachingMode.Never,
            this);
}
