/*
 * Reads the Windows version string from a single registry value and parses it with System.Version
 * into a VersionModel. Read or parse failures of the listed kinds are logged as warnings and
 * turned into null. The registry is read anew on each access.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

internal class VersionProvider : IVersionProvider
{
    /// <summary>
    /// Key path and value name joined by the final colon, as the registry service receives them.
    /// </summary>
    private const string _versionRegistryValueString =
        @"HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Update\TargetingInfo\Installed\Client.OS.rs2.amd64:Version";

    private readonly ILogger<VersionProvider> _logger;
    private readonly IRegistryService _registryService;

    public VersionProvider(IRegistryService registryService, ILogger<VersionProvider> logger)
    {
        _registryService = registryService;
        // A null logger is replaced with NullLogger.
        _logger = logger ?? NullLogger<VersionProvider>.Instance;
    }
    
    [SupportedOSPlatform("windows")]
    public VersionModel? Value
    {
        get
        {
            var value = GetVersionFromRegistry();
            _logger.LogDebug("{Provider} return windows version {WindowsVersion}",
                nameof(VersionProvider), value);
            return value;
        }
    }

    /// <summary>
    /// Fetches Windows version from the registry.
    /// </summary>
    [SupportedOSPlatform("windows")]
    private VersionModel? GetVersionFromRegistry()
    {
        try
        {
            // A missing value yields null here. Failures inside the registry service surface as
            // RegistryServiceException and are caught below.
            var versionString = _registryService.GetValueFromRegistryKey<string>(_versionRegistryValueString);
            
            _logger.LogTrace("Value of {RegistryValue} is {VersionValue}",
                _versionRegistryValueString, versionString);
            
            // System.Version needs two to four dot-separated non-negative integers. "10.0.19041.1"
            // gives Major 10, Minor 0, Build 19041, Revision 1. "10.0" leaves Build and Revision
            // at -1. "10" throws ArgumentException, "a.b" throws FormatException, and an oversized
            // part throws OverflowException.
            var version = versionString == null ? null : new Version(versionString);

            return version == null
                ? null
                : new VersionModel
                {
                    Major = version.Major,
                    Minor = version.Minor,
                    Build = version.Build,
                    Revision = version.Revision
                };
        }
        catch (Exception ex) when (ex is RegistryServiceException or ArgumentException or FormatException or OverflowException)
        {
            _logger.LogWarning(ex, "Error occured while reading version value form registry.");

            // The caller sees the same null as for a missing value and cannot tell the two apart.
            return null;
        }
    }
}
