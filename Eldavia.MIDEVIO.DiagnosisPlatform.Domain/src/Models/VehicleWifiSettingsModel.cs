using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// A model representing the workshop network settings - Wi-Fi.
/// </summary>
[ExcludeFromCodeCoverage]
public record VehicleWifiSettingsModel : IModel
{
    /// <summary>
    /// The Wi-Fi authentication method.
    /// </summary>
    public string? Authentication { get; init; }

    /// <summary>
    /// The Wi-Fi encryption method.
    /// </summary>
    public string? Encryption { get; init; }

    /// <summary>
    /// The Workshop default gateway, DNS and interface settings.
    /// </summary>
    public VehicleNetworkInterfaceSettings? InterfaceSettings { get; init; }

    /// <summary>
    /// The Wi-Fi password.
    /// </summary>
    public string? Password { get; init; }

    /// <summary>
    /// The Workshop proxy server settings.
    /// </summary>
    public VehicleNetworkProxySettings? ProxySettings { get; init; }

    /// <summary>
    /// The Workshop Fully Qualified Host Name for the RDS connection. If the router is
    /// not configured as a RDS server, this property will be null.
    /// </summary>
    public string? RdsFullyQualifiedHostName { get; init; }

    /// <summary>
    /// The Wi-Fi network name.
    /// </summary>
    public string? Ssid { get; init; }
}
