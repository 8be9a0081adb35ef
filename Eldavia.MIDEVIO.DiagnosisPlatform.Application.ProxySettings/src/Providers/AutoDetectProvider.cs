using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <inheritdoc/>
public class AutoDetectProvider : IAutoDetectProvider
{
    private const byte _autoDetectByteMaskOn = 0x08;
    private const string _proxyServerRegistryPathString = @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings\Connections";
    private const string _proxyServerRegistryValueString = "DefaultConnectionSettings";
    private const string _sidPattern = "[SID]";
    private readonly ILogger<AutoDetectProvider> _logger;
    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="AutoDetectProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public AutoDetectProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService, ILogger<AutoDetectProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<AutoDetectProvider>.Instance;
    }

    /// <inheritdoc/>
    [SupportedOSPlatform("windows")]
    public bool? Value
    {
        get
        {
            var proxyAutoDetect = GetProxyAutoDetectFromRegistry();
            _logger.LogDebug("{Provider} return proxy auto detection '{ProxyAutoDetection}'.", nameof(AutoDetectProvider), proxyAutoDetect);

            return proxyAutoDetect;
        }
    }

    /// <summary>
    /// Gets the proxy auto detect from registry key 'DefaultConnectionSettings'.
    /// </summary>
    /// <returns>The proxy auto detect boolean value.</returns>
    [SupportedOSPlatform("windows")]
    private bool? GetProxyAutoDetectFromRegistry()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var registryPath = $"{_proxyServerRegistryPathString}:{_proxyServerRegistryValueString}";
            registryPath = registryPath.Replace(_sidPattern, sid);
            var autoDetect = _registryService.GetValueFromRegistryKey<byte[]>(registryPath)?[0x8];
            // The 8 (0x8) index of the byte array containing true/false value for 'proxy auto detect'
            // The index 8 contains the value for auto-detect
            // 9 is the number of changes to reg key value and 
            // 10-13 are a timestamp for last changed time
            // bytes starting at 0x0E are not understood, but are seemingly bytes representing the SSID network name values
            // to try to ensure if multiple users have the same proxy settings, perhaps. Or to enable force IE changes when WLAN goes up and down
            var autoDetectByte = autoDetect & _autoDetectByteMaskOn;

            return autoDetectByte == _autoDetectByteMaskOn;
        }
        catch (WindowsSessionServiceException windowsSessionServiceException)
        {
            _logger.LogTrace(windowsSessionServiceException, "Error getting windows session of current desktop user");
        }

        return null;
    }
}
