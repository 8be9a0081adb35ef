using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <inheritdoc/>
public class ConfigUrlProvider : IConfigUrlProvider
{
    private const string _proxyAutoConfigUrlRegistryPathString = @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings";
    private const string _proxyAutoConfigUrlregistryValueString = "AutoConfigURL";
    private const string _sidPattern = "[SID]";
    private readonly ILogger<ConfigUrlProvider> _logger;
    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigUrlProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public ConfigUrlProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService, ILogger<ConfigUrlProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<ConfigUrlProvider>.Instance;
    }

    /// <inheritdoc/>
    [SupportedOSPlatform("windows")]
    public string? Value
    {
        get
        {
            var configUrl = GetProxyConfigUrlFromRegistry();
            _logger.LogDebug("{Provider} return proxy config url '{ProxyConfigUrl}'.", nameof(ConfigUrlProvider), configUrl);

            return configUrl;
        }
    }

    /// <summary>
    /// Gets the proxy config url from registry key 'AutoConfigURL'.
    /// </summary>
    /// <returns>The proxy config url.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetProxyConfigUrlFromRegistry()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var registryPath = $"{_proxyAutoConfigUrlRegistryPathString}:{_proxyAutoConfigUrlregistryValueString}";
            registryPath = registryPath.Replace(_sidPattern, sid);

            return _registryService.GetValueFromRegistryKey<string>(registryPath);
        }
        catch (WindowsSessionServiceException windowsSessionServiceException)
        {
            _logger.LogTrace(windowsSessionServiceException, "Error getting windows session of current desktop user");
        }

        return null;
    }
    
    /// <summary>
    /// Opens the registry key containing the proxy config url setting.
    /// </summary>
    /// <returns>The registry key containing the proxy config url setting.</returns>
    [SupportedOSPlatform("windows")]
    private IRegistryKey? OpenRegistryKey()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var registryPath = _proxyAutoConfigUrlRegistryPathString.Replace(_sidPattern, sid);

            var registryKey = _registryService.Open(registryPath, true);
            if (registryKey == null)
                _logger.LogError("Unbable to open registry key '{RegistryPath}'.", registryPath);

            return registryKey;
        }
        catch (WindowsSessionServiceException windowsSessionServiceException)
        {
            _logger.LogTrace(windowsSessionServiceException, "Error getting windows session of current desktop user");
        }

        return null;
    }
}
