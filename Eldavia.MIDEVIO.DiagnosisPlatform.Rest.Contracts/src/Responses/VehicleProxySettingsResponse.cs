/*
 * Holds a proxy's host, port and credentials as JSON, embedded by both the LAN and Wi-Fi setting
 * responses.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

///<inheritdoc/>
[ExcludeFromCodeCoverage]
public class VehicleProxySettingsResponse : IResponse
{
    [JsonPropertyName("fullyQualifiedHostName")]
    public string? FullyQualifiedHostName { get; init; }

    [JsonPropertyName("password")]
    public string? Password { get; init; }

    /// <summary>
    /// Null when the JSON has no port, so zero is never assumed.
    /// </summary>
    [JsonPropertyName("port")]
    public int? Port { get; init; }

    [JsonPropertyName("user")]
    public string? User { get; init; }
}
