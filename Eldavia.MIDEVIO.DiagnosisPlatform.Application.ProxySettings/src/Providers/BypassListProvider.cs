using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <inheritdoc/>
public class BypassListProvider : IBypassListProvider
{
    private const string _localPattern = "<local>";
    private const string _proxyInternetSettingsRegistryPathString = @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings";
    private const string _proxyInternetSettingsRegistryValueString = "ProxyOverride";
    private const string _separator = ";";
    private const string _sidPattern = "[SID]";
    private readonly ILogger<BypassListProvider> _logger;
    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="BypassListProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public BypassListProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService, ILogger<BypassListProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<BypassListProvider>.Instance;
    }

    /// <inheritdoc/>
    [SupportedOSPlatform("windows")]
    public IReadOnlyCollection<string>? Value
    {
        get
        {
            var bypassList = GetBypassListFromRegistry();
            _logger.LogDebug("{Provider} return proxy bypass list '{ProxyBypassList}'.", nameof(BypassListProvider), bypassList);

            return bypassList;
        }
    }

    /// <summary>
    /// Gets the bypass list from registry key 'ProxyOverride'.
    /// </summary>
    /// <returns>The list of bypass addresses.</returns>
    [SupportedOSPlatform("windows")]
    private IReadOnlyCollection<string>? GetBypassListFromRegistry()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var registryPath = _proxyInternetSettingsRegistryPathString + ":" + _proxyInternetSettingsRegistryValueString;
            registryPath = registryPath.Replace(_sidPattern, sid);

            var enumerableBypassList = _registryService.GetValueFromRegistryKey<string>(registryPath)?.Split(_separator) ?? [];

            return enumerableBypassList.Any() && enumerableBypassList.Last().Equals(_localPattern)
                ? enumerableBypassList.SkipLast(1).ToList()
                : enumerableBypassList;
        }
        catch (WindowsSessionServiceException windowsSessionServiceException)
        {
            _logger.LogTrace(windowsSessionServiceException, "Error getting windows session of current desktop user");
        }

        return [];
    }
}
