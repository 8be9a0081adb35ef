/*
 * Has the same interface, proxy and host name members as the LAN response, plus SSID,
 * authentication, encryption and password strings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

///<inheritdoc/>
[ExcludeFromCodeCoverage]
public class VehicleWifiSettingsResponse : IResponse
{
    /// <summary>
    /// Authentication and encryption are free strings rather than enums, so their values are
    /// whatever the producer writes.
    /// </summary>
    [JsonPropertyName("authentification")]
    public string? Authentification { get; init; }

    [JsonPropertyName("encryption")]
    public string? Encryption { get; init; }

    [JsonPropertyName("interfaceSettings")]
    public VehicleInterfaceSettingsResponse? InterfaceSettings { get; init; }

    [JsonPropertyName("password")]
    public string? Password { get; init; }

    [JsonPropertyName("proxySettings")]
    public VehicleProxySettingsResponse? ProxySettings { get; init; }

    [JsonPropertyName("rdsFullyQualifiedHostName")]
    public string? RdsFullyQualifiedHostName { get; init; }

    [JsonPropertyName("ssid")]
    public string? Ssid { get; init; }
}
