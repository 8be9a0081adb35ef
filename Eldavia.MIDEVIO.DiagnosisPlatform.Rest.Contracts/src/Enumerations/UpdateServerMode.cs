using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported xentry volume update server modes
/// </summary>
public enum UpdateServerMode
{
    /// <summary>
    /// The server mode of the active xentry client is unknown
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// The server mode of the active xentry client is Not configured
    /// The server mode of the active xentry client is SW-Client - Disabled
    /// </summary>
    [JsonPropertyName("Deactivated")]
    Deactivated = 1,

    /// <summary>
    /// The server mode of the active xentry client is SW-Client
    /// </summary>
    [JsonPropertyName("RetailDataStorage")]
    RetailDataStorage = 2,

    /// <summary>
    /// The server mode of the active xentry client is SW-Server
    /// </summary>
    [JsonPropertyName("Light")]
    Light = 3,

    /// <summary>
    /// The server mode of the active xentry client is SW-Server USB
    /// </summary>
    [JsonPropertyName("LightUsb")]
    LightUsb = 4
}
