/*
 * Wraps another Windows-type provider so that its value is obtained once through the caching
 * service. The wrapped call is passed as a lambda together with this instance.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Cached;

public class CachedWindowsTypeProvider : IWindowsTypeProvider
{
    private readonly ICachingService _cachingService;
    private readonly IWindowsTypeProvider _windowsTypeProvider;
    
    public CachedWindowsTypeProvider(IWindowsTypeProvider windowsTypeProvider, ICachingService cachingService)
    {
        _windowsTypeProvider = windowsTypeProvider;
        _cachingService = cachingService;
    }
    
    /// <summary>
    /// This property carries no SupportedOSPlatform attribute, because the inner type provider
    /// reads the environment rather than the registry. Its result is a non-nullable enum.
    /// </summary>
    public OperatingSystemType Value => _cachingService.GetOrAdd(() => _windowsTypeProvider.Value,
        CachingMode.Once, this);
}
