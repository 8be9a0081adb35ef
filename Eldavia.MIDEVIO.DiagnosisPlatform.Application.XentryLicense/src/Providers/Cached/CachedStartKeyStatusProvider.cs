/*
 * Wraps a start key status provider. The StartKeyStatus value comes from the caching service's
 * GetOrAdd, which receives a delegate reading the inner provider along with default and this
 * instance.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedStartKeyStatusProvider : IStartKeyStatusProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IStartKeyStatusProvider _startKeyStatusProvider;

    public CachedStartKeyStatusProvider(IStartKeyStatusProvider startKeyStatusProvider, Caching.Contracts.ICachingService cachingService)
    {
        _startKeyStatusProvider = startKeyStatusProvider;
        _cachingService = cachingService;
    }

    public StartKeyStatus Value => _cachingService.GetOrAdd(() => _startKeyStatusProvider.Value, default, this);
}
