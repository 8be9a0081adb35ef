using System;
using System.Linq;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// The service to get the manual configurated proxy port.
/// </summary>
public class PortProvider : IPortProvider
{
    private const string _proxyServerRegistryPathString =
        @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings";

    private const string _proxyServerRegistryValueString = "ProxyServer";
    private const string _separator = ":";

    private const string _sidPattern = "[SID]";

    private readonly ILogger<PortProvider> _logger;

    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="PortProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public PortProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService,
        ILogger<PortProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? NullLogger<PortProvider>.Instance;
    }

    /// <summary>
    /// Gets the port of the manual configurated proxy.
    /// </summary>
    /// <returns>The port if found, otherwise <c>null</c>.</returns>
    [SupportedOSPlatform("windows")]
    public int? Value
    {
        get
        {
            var port = GetProxyPortFromRegistry();
            _logger.LogDebug("{Provider} return proxy port '{ProxyPort}'.", nameof(PortProvider), port);
            return port;
        }
    }

    [SupportedOSPlatform("windows")]
    private int? GetProxyPortFromRegistry()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var path = $@"{_proxyServerRegistryPathString}:{_proxyServerRegistryValueString}";
            path = path.Replace(_sidPattern, sid);
            var value = _registryService.GetValueFromRegistryKey<string>(path);
            return int.TryParse(value?.Split(_separator).LastOrDefault(), out var portValue) ? portValue : null;
        }
        catch (WindowsSessionServiceException wssEx)
        {
            _logger.LogTrace(wssEx, "Error getting windows session of current desktop user");
        }

        return null;
    }

    [SupportedOSPlatform("windows")]
    private IRegistryKey? OpenRegistryKey()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var path = _proxyServerRegistryPathString.Replace(_sidPattern, sid);
            var registryKey = _registryService.Open(path, true);
            if (registryKey == null)
            {
                _logger.LogError("Unbable to open registry key '{RegistryPath}'.", path);
            }

            return registryKey;
        }
        catch (WindowsSessionServiceException wssEx)
        {
            _logger.LogTrace(wssEx, "Error getting windows session of current desktop user");
        }

        return null;
    }
}
