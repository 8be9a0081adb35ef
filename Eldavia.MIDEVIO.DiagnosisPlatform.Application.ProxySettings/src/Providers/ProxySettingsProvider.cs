using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// The service to get the proxy setting by many services.
/// </summary>
public class ProxySettingsProvider : IProxySettingsProvider
{
    private readonly IAddressProvider _addressProvider;
    private readonly IAutoDetectProvider _autoDetectProvider;
    private readonly IBypassListProvider _bypassListProvider;
    private readonly IBypassLocalProvider _bypassLocalProvider;
    private readonly IConfigUrlEnabledProvider _configUrlEnabledProvider;
    private readonly IConfigUrlProvider _configUrlProvider;
    private readonly IEnabledProvider _enabledProvider;
    private readonly ILogger<ProxySettingsProvider> _logger;
    private readonly IPasswordProvider _passwordProvider;
    private readonly IPortProvider _portProvider;
    private readonly IUsernameProvider _usernameProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProxySettingsProvider"/> class.
    /// </summary>
    /// <param name="addressProvider">The address provider.</param>
    /// <param name="autoDetectProvider">The auto detect provider.</param>
    /// <param name="bypassListProvider">The bypass list provider.</param>
    /// <param name="bypassLocalProvider">The bypass local provider.</param>
    /// <param name="configUrlProvider">The config url provider.</param>
    /// <param name="enabledProvider">The proxy settings enabled provider.</param>
    /// <param name="passwordProvider">The proxy password provider.</param>
    /// <param name="portProvider">The port provider.</param>
    /// <param name="usernameProvider">The username provider.</param>
    /// <param name="configUrlEnabledProvider">The config url enabled provider.</param>
    /// <param name="logger">the logger.</param>
    public ProxySettingsProvider(
        IAddressProvider addressProvider,
        IAutoDetectProvider autoDetectProvider,
        IBypassListProvider bypassListProvider,
        IBypassLocalProvider bypassLocalProvider,
        IConfigUrlProvider configUrlProvider,
        IEnabledProvider enabledProvider,
        IPasswordProvider passwordProvider,
        IPortProvider portProvider,
        IUsernameProvider usernameProvider,
        IConfigUrlEnabledProvider configUrlEnabledProvider,
        ILogger<ProxySettingsProvider> logger)
    {
        _addressProvider = addressProvider;
        _autoDetectProvider = autoDetectProvider;
        _bypassListProvider = bypassListProvider;
        _bypassLocalProvider = bypassLocalProvider;
        _configUrlProvider = configUrlProvider;
        _enabledProvider = enabledProvider;
        _passwordProvider = passwordProvider;
        _portProvider = portProvider;
        _usernameProvider = usernameProvider;
        _configUrlEnabledProvider = configUrlEnabledProvider;
        _logger = logger ?? NullLogger<ProxySettingsProvider>.Instance;
    }

    /// <summary>
    /// Gets the proxy settings.
    /// </summary>
    /// <returns>The proxy settings collected from the providers.</returns>
    public ProxySettingsModel Value
    {
        get
        {
            return GetProxySettingsFromProviders();
        }
    }

    private ProxySettingsModel GetProxySettingsFromProviders()
    {
        return new ProxySettingsModel
        {
            Address = _addressProvider?.Value,
            AutoDetect = _autoDetectProvider.Value,
            BypassList = _bypassListProvider.Value,
            BypassLocal = _bypassLocalProvider.Value,
            ConfigUrl = _configUrlProvider.Value,
            ConfigUrlEnabled = _configUrlEnabledProvider.Value,
            Enabled = _enabledProvider.Value,
            Password = _passwordProvider.Value,
            Port = _portProvider.Value,
            Username = _usernameProvider.Value
        };
    }
}
