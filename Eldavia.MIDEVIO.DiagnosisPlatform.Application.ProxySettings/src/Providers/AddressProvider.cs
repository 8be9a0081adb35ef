using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <inheritdoc/>
public class AddressProvider : IAddressProvider
{
    private const string _proxyServerRegistryPathString = @"HKU\[SID]\Software\Microsoft\Windows\CurrentVersion\Internet Settings";
    private const string _proxyServerRegistryValueString = "ProxyServer";
    private const string _separator = ":";
    private const string _sidPattern = "[SID]";
    private readonly ILogger<AddressProvider> _logger;
    private readonly IRegistryService _registryService;
    private readonly IWindowsSessionService _windowsSessionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressProvider"/> class.
    /// </summary>
    /// <param name="registryService">The registry service.</param>
    /// <param name="windowsSessionService">The windows session service.</param>
    /// <param name="logger">The logger.</param>
    public AddressProvider(IRegistryService registryService, IWindowsSessionService windowsSessionService, ILogger<AddressProvider> logger)
    {
        _registryService = registryService;
        _windowsSessionService = windowsSessionService;
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<AddressProvider>.Instance;
    }

    /// <inheritdoc/>
    [SupportedOSPlatform("windows")]
    public string? Value
    {
        get
        {
            var address = GetProxyAddressFromRegistry();
            _logger.LogDebug("{Provider} return proxy address '{ProxyAddress}'.", nameof(AddressProvider), address);

            return address;
        }
    }

    /// <summary>
    /// Gets the proxy address from registry key 'ProxyServer'.
    /// </summary>
    /// <returns>The proxy address.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetProxyAddressFromRegistry()
    {
        try
        {
            var sid = _windowsSessionService.GetSidFromActiveSession();
            var registryPath = $"{_proxyServerRegistryPathString}:{_proxyServerRegistryValueString}";
            registryPath = registryPath.Replace(_sidPattern, sid);

            // ProxyServer contains address and port in the pattern 'address:port' as documentated in documention https://msdn.microsoft.com/en-us/library/aa383996.aspx
            var addressData = _registryService.GetValueFromRegistryKey<string>(registryPath)?.Split(_separator) ?? [];
            var addressDataWithoutPort = addressData.Length > 1 ? addressData.SkipLast(1) : addressData;

            // IPv6 address can contain a colon, therefore we rejoin the elements if address contains multiple elements
            return (addressDataWithoutPort.Count() > 1
                ? string.Join(_separator, addressDataWithoutPort)
                : addressDataWithoutPort.FirstOrDefault())!;
        }
        catch (WindowsSessionServiceException windowsSessionServiceException)
        {
            _logger.LogTrace(windowsSessionServiceException, "Error getting windows session of current desktop user");
        }

        return null;
    }
}
