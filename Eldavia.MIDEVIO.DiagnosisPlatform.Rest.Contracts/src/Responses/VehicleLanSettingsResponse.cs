/*
 * Groups the LAN settings for a vehicle connection: interface addressing, proxy settings and a
 * host name. Each member is nullable and stays null when absent from the JSON.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

///<inheritdoc/>
[ExcludeFromCodeCoverage]
public class VehicleLanSettingsResponse : IResponse
{
    [JsonPropertyName("interfaceSettings")]
    public VehicleInterfaceSettingsResponse? InterfaceSettings { get; init; }

    [JsonPropertyName("proxySettings")]
    public VehicleProxySettingsResponse? ProxySettings { get; init; }

    [JsonPropertyName("rdsFullyQualifiedHostName")]
    public string? RdsFullyQualifiedHostName { get; init; }
}
