/*
 * Reads the Windows display version from the registry on every access and logs what it found.
 * DisplayVersion is tried first and ReleaseId is used only as a fallback. Caching is added by a
 * decorator at registration, not here.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

public class DisplayVersionProvider : IDisplayVersionProvider
{
    /// <summary>
    /// The key path and the value name are held in one string, separated by the final colon, and
    /// passed to the registry service as is.
    /// </summary>
    private static readonly string _displayVersionRegistryValueString =
        @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion:DisplayVersion";

    /// <summary>
    /// Fallback value, read only when DisplayVersion yields null.
    /// </summary>
    private static readonly string _releaseIdRegistryValueString =
        @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion:ReleaseId";
    
    private readonly ILogger<DisplayVersionProvider> _logger;
    private readonly IRegistryService _registryService;
    
    public DisplayVersionProvider(IRegistryService registryService, ILogger<DisplayVersionProvider> logger)
    {
        _registryService = registryService;
        // A null logger is replaced with NullLogger, so later logging calls need no null checks.
        _logger = logger ?? NullLogger<DisplayVersionProvider>.Instance;
    }
    
    [SupportedOSPlatform("windows")]
    public string Value
    {
        get
        {
            // Each read of Value goes to the registry again; nothing is stored on this instance.
            var value = GetDisplayVersionFromRegistry();
            _logger.LogDebug("{Provider} return windows display version {WindowsDisplayVersion}",
                nameof(DisplayVersionProvider), value);
            return value;
        }
    }
    
    [SupportedOSPlatform("windows")]
    private string? GetDisplayVersionFromRegistry()
    {
        var displayVersionValue = _registryService.GetValueFromRegistryKey<string>(_displayVersionRegistryValueString);

        _logger.LogTrace("Value of {RegistryValue} is {DisplayVersionValue}", _displayVersionRegistryValueString,
            displayVersionValue);

        // Only null triggers the fallback. An empty DisplayVersion string is returned unchanged
        // and ReleaseId is not read. If DisplayVersion is absent but ReleaseId has a value, that
        // ReleaseId value is returned.
        if (displayVersionValue == null)
        {
            displayVersionValue = _registryService.GetValueFromRegistryKey<string>(_releaseIdRegistryValueString);

            _logger.LogTrace("Value of {RegistryValue} is {DisplayVersionValue}", _releaseIdRegistryValueString,
                displayVersionValue);
        }

        // Null when both registry values are missing.
        return displayVersionValue;
    }
}
