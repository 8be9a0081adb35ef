using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported xentry volume update server checks
/// </summary>
public enum ServerCheck
{
    /// <summary>
    /// The server check of the active xentry client is unknown
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// The xentry client does not have a server check
    /// </summary>
    [JsonPropertyName("None")]
    None = 1,

    /// <summary>
    /// The xentry client server check is C-Response
    /// </summary>
    [JsonPropertyName("CResponse")]
    CResponse = 2,

    /// <summary>
    /// The xentry client server check is HTTP-Code
    /// </summary>
    [JsonPropertyName("HttpCode")]
    HttpCode = 3,

    /// <summary>
    /// The xentry client server check is HTTP-Body-Check
    /// </summary>
    [JsonPropertyName("HttpBodyCheck")]
    HttpBodyCheck = 4,
}
