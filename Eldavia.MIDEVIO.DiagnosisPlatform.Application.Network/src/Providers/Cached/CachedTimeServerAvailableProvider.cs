/*
 * Wraps another ITimeServerAvailableProvider so that each read of Value goes through
 * ICachingService.GetOrAdd. It passes a factory for the inner value, CachingMode.Never and this
 * instance.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers.Cached;

public class CachedTimeServerAvailableProvider : ITimeServerAvailableProvider
{
    private readonly ICachingService _cachingService;

    private readonly ITimeServerAvailableProvider _timeServerAvailableProvider;

    public CachedTimeServerAvailableProvider(ITimeServerAvailableProvider timeServerAvailableProvider,
        ICachingService cachingService)
    {
        _timeServerAvailableProvider = timeServerAvailableProvider;
        _cachingService = cachingService;
    }

    /// <summary>
    /// The time server checks in the inner provider start only if the caching service invokes this
    /// lambda.
    /// </summary>
    public bool? Value =>
        _cachingService.GetOrAdd(() => _timeServerAvailableProvider.Value, CachingMode.Never, this);
}
