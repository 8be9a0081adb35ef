/*
 * Builds an OperatingSystemModel by reading four sub-providers for version, display version,
 * Windows type and hotfixes, then logs the result. In the registration shown, each sub-provider is
 * a cached decorator, and this provider is itself wrapped by the simulation decorator. No state is
 * kept between reads.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

public class OperatingSystemProvider : IOperatingSystemProvider
{
    private readonly IDisplayVersionProvider _displayVersionProvider;
    private readonly ILogger<OperatingSystemProvider> _logger;
    private readonly IPatchesProvider _patchesProvider;
    private readonly IVersionProvider _versionProvider;
    private readonly IWindowsTypeProvider _windowsTypeProvider;

    public OperatingSystemProvider(IDisplayVersionProvider displayVersionProvider, IPatchesProvider patchesProvider,
        IWindowsTypeProvider windowsTypeProvider, IVersionProvider versionProvider, 
        ILogger<OperatingSystemProvider> logger)
    {
        _displayVersionProvider = displayVersionProvider;
        _patchesProvider = patchesProvider;
        _windowsTypeProvider = windowsTypeProvider;
        _versionProvider = versionProvider;
        // A null logger falls back to NullLogger, so the trace call below is always safe to make.
        _logger = logger ?? NullLogger<OperatingSystemProvider>.Instance;
    }

    /// <summary>
    /// A computed property. Every read builds a new model and queries all four sub-providers again.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public OperatingSystemModel Value => GetOperatingSystemFromProviders();

    [SupportedOSPlatform("windows")]
    private OperatingSystemModel GetOperatingSystemFromProviders()
    {
        // Object-initializer assignments run in written order: version, display version, type,
        // then hotfixes. An exception from any sub-provider aborts the whole model. Providers that
        // return null leave null in the matching model property.
        var os = new OperatingSystemModel
        {
            Version = _versionProvider.Value,
            DisplayVersion = _displayVersionProvider.Value,
            Type = _windowsTypeProvider.Value,
            WindowsHotfixes = _patchesProvider.Value
        };
        
        // The model is logged whole at trace level as a structured argument.
        _logger.LogTrace("{Provider} return {OperatingSystem}", 
            nameof(OperatingSystemProvider), os);
        
        return os;
    }
}
