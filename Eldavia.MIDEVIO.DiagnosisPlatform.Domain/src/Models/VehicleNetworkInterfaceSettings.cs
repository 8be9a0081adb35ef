using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// Data structure holding interface settings for LAN/WIFI networks.
/// </summary>
[ExcludeFromCodeCoverage]
public record VehicleNetworkInterfaceSettings
{
    /// <summary>
    /// the Workshop primary DNS IP address.
    /// </summary>
    public string? DnsIpAddress { get; init; }

    /// <summary>
    /// the Workshop Fully Qualified Host Name.
    /// </summary>
    public string? FullyQualifiedHostName { get; init; }

    /// <summary>
    /// the Workshop gateway IP address.
    /// </summary>
    public string? Gateway { get; init; }

    /// <summary>
    /// the flag indicating whether automatic DNS configuration is ON. Valid only when <see cref="IsDhcpEnabled" /> is false.
    /// </summary>
    public bool? IsAutomaticDnsEnabled { get; init; }

    /// <summary>
    /// the flag indicating whether DHCP is ON.
    /// </summary>
    public bool? IsDhcpEnabled { get; init; }

    /// <summary>
    /// the Workshop IP address subnet mask.
    /// </summary>
    public string? SubnetMask { get; init; }
}
