using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <inheritdoc/>
public class BypassLocalProvider : IBypassLocalProvider
{
    private const string _localPattern = "<local>";
    private const string _proxyInternetSettingsRegistryPathString = @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings";
    private const string _proxyInternetSettingsRegistryValueString = "ProxyOverride";
    private const string _separator = ";";
    private const string _sidPattern = "[SID]";
    private readonly ILogger<BypassLocalProvider> _logger;
    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="BypassLocalProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public BypassLocalProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService, ILogger<BypassLocalProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<BypassLocalProvider>.Instance;
    }

    /// <inheritdoc/>
    [SupportedOSPlatform("windows")]
    public bool? Value
    {
        get
        {
            var bypassLocal = GetBypassLocalFromRegistry();
            _logger.LogDebug("{Provider} return proxy bypass local '{ProxyBypassLocal}'.", nameof(BypassLocalProvider), bypassLocal);

            return bypassLocal;
        }
    }

    /// <summary>
    /// Gets the bypass local boolean value from registry key 'ProxyOverride'.
    /// </summary>
    /// <returns>True if bypass local. Otherwise, false.</returns>
    [SupportedOSPlatform("windows")]
    private bool? GetBypassLocalFromRegistry()
    {
        try
        {
            var registryPath = _proxyInternetSettingsRegistryPathString + ":" + _proxyInternetSettingsRegistryValueString;
            var sid = _windowsSessionService.GetSidFromActiveSession();
            registryPath = registryPath.Replace(_sidPattern, sid);

            var enumerableBypassList = _registryService.GetValueFromRegistryKey<string>(registryPath)?.Split(_separator) ?? [];

            return enumerableBypassList.Any() && enumerableBypassList.Last().Equals(_localPattern);
        }
        catch (WindowsSessionServiceException windowsSessionServiceException)
        {
            _logger.LogTrace(windowsSessionServiceException, "Error getting windows session of current desktop user");
        }

        return null;
    }
}
