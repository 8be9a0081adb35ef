using System;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// The service to get the proxy enabled state.
/// </summary>
public class EnabledProvider : IEnabledProvider
{
    private static readonly int enableActive = 1;

    /// <summary>
    /// Base path to registry path with SID as placeholder.
    /// </summary>
    private const string _proxyInternetSettingsRegistryPathString =
        @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings";

    /// <summary>
    /// Registry value name of the proxy enabled state.
    /// </summary>
    private const string _proxyEnableRegistryValueString = "ProxyEnable";

    private const string _sidPattern = "[SID]";
    private readonly ILogger<EnabledProvider> _logger;
    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="EnabledProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public EnabledProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService,
        ILogger<EnabledProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? NullLogger<EnabledProvider>.Instance;
    }

    /// <summary>
    /// Gets the proxy enabled state by registry.
    /// </summary>
    /// <returns>The enabled state if found, otherwise <c>null</c>.</returns>
    [SupportedOSPlatform("windows")]
    public bool? Value
    {
        get
        {
            var enabled = GetProxyEnabledFromRegistry();
            _logger.LogDebug("{Provider} return proxy enabled '{ProxyEnabeld}'.", nameof(EnabledProvider), enabled);
            return enabled;
        }
    }

    [SupportedOSPlatform("windows")]
    private bool? GetProxyEnabledFromRegistry()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var path = $@"{_proxyInternetSettingsRegistryPathString}:{_proxyEnableRegistryValueString}";
            path = path.Replace(_sidPattern, sid);
            var value = _registryService.GetValueFromRegistryKey<int?>(path);
            return value == enableActive;
        }
        catch (WindowsSessionServiceException wssEx)
        {
            _logger.LogTrace(wssEx, "Error getting windows session of current desktop user");
        }

        return null;
    }
}
