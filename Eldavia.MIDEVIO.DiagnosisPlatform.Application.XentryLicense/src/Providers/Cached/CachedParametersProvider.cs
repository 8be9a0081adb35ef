/*
 * Wraps a parameters provider. Its string Value is whatever GetOrAdd on the shared caching service
 * returns when given a delegate calling the inner provider and this instance.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;

public class CachedParametersProvider : IParametersProvider
{
    private readonly Caching.Contracts.ICachingService _cachingService;
    private readonly IParametersProvider _parametersProvider;

    public CachedParametersProvider(IParametersProvider parametersProvider, Caching.Contracts.ICachingService cachingService)
    {
        _parametersProvider = parametersProvider;
        _cachingService = cachingService;
    }

    public string Value => _cachingService.GetOrAdd(() => _parametersProvider.Value, default, this);
}
