/*
 * Describes one network interface's addressing as JSON. The LAN and Wi-Fi setting responses both
 * embed it under interfaceSettings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

///<inheritdoc/>
[ExcludeFromCodeCoverage]
public class VehicleInterfaceSettingsResponse : IResponse
{
    [JsonPropertyName("dnsIpAddress")]
    public string? DnsIpAddress { get; init; }

    [JsonPropertyName("fullyQualifiedHostName")]
    public string? FullyQualifiedHostName { get; init; }

    [JsonPropertyName("gateway")]
    public string? Gateway { get; init; }

    /// <summary>
    /// Nullable, so a flag absent from the JSON stays null and is not read as false. The same holds
    /// for isDhcpEnabled.
    /// </summary>
    [JsonPropertyName("isAutomaticDnsEnabled")]
    public bool? IsAutomaticDnsEnabled { get; init; }

    [JsonPropertyName("isDhcpEnabled")]
    public bool? IsDhcpEnabled { get; init; }

    [JsonPropertyName("subnetMask")]
    public string? SubnetMask { get; init; }
}
