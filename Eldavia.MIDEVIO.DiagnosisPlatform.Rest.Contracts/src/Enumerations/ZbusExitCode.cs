using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported zbus update start key results
/// </summary>
public enum ZbusExitCode
{
    /// <summary>
    /// A start key is stored on the device, which is still valid
    /// </summary>
    [JsonPropertyName("CurrentKeyOk")]
    CurrentKeyOk = 0,

    /// <summary>
    /// A new start key has been requested and stored on the device
    /// </summary>
    [JsonPropertyName("KeyUpdateSuccessfully")]
    KeyUpdateSuccessfully = 1,

    /// <summary>
    /// The server has no key for the device
    /// </summary>
    [JsonPropertyName("NoKeyOnServer")]
    NoKeyOnServer = 2,

    /// <summary>
    /// The server has revoked the key from the device
    /// </summary>
    [JsonPropertyName("KeyDeletedSuccessfully")]
    KeyDeletedSuccessfully = 3,

    /// <summary>
    /// The XENTRY Xdownloader determined that the system is offline
    /// </summary>
    [JsonPropertyName("SystemIsOffline")]
    SystemIsOffline = 100,

    /// <summary>
    /// The XENTRY Xdownloader is unable to connect to the Hotline-Download server (any reason).
    /// </summary>
    [JsonPropertyName("ServerNotAvailableType1")]
    ServerNotAvailableType1 = 101,

    /// <summary>
    /// The XENTRY Xdownloader is unable to connect to the secondary Hotline-Download server (any reason).
    /// </summary>
    [JsonPropertyName("ServerNotAvailableType2")]
    ServerNotAvailableType2 = 102,

    /// <summary>
    /// The XENTRY Xdownloader has not received a well-formed JSON response from the Hotline-Downloader server.
    /// </summary>
    [JsonPropertyName("ServerResponseNotValid")]
    ServerResponseNotValid = 103,

    /// <summary>
    /// The XENTRY Xdownloader could not decode the payload for some reason.
    /// </summary>
    [JsonPropertyName("ResponseDecodingError")]
    ResponseDecodingError = 104,

    /// <summary>
    /// The Hotline Download service indicated a database error.
    /// </summary>
    [JsonPropertyName("ResponseDatabaseError")]
    ResponseDatabaseError = 105,

    /// <summary>
    /// The server replied that the access from the IP (source IP of the client) was blocked.
    /// <br></br>
    /// <br></br>
    /// Possible reasons can be:
    /// <br></br>
    /// - IP blacklisting
    /// <br></br>
    /// - some security problems related to the request
    /// </summary>
    [JsonPropertyName("ResponseIpBlocked")]
    ResponseIpBlocked = 106,

    /// <summary>
    /// The replied version from server is not suitable for the used application version
    /// </summary>
    [JsonPropertyName("ResponseInvalidInput")]
    ResponseInvalidInput = 107,

    [JsonPropertyName("ResponseXmlParsingError")]
    ResponseXmlParsingError = 108,

    /// <summary>
    /// XENTRY failed to connect and shows the same result as ResponseSystemError
    /// </summary>
    [JsonPropertyName("ResponseConnectionError")]
    ResponseConnectionError = 109,

    /// <summary>
    /// Whenever the XENTRY Xdownloader enters an unexpected and unplanning state
    /// </summary>
    [JsonPropertyName("ResponseSystemError")]
    ResponseSystemError = 110,

    /// <summary>
    /// The XENTRY Xdownloader is unable to connect to the Hotline-Download server (any reason),
    /// but Microsoft Network Connectivity Status Indicator (NCSI) allows internet access
    /// </summary>
    [JsonPropertyName("ServerNotAvailableButMsNcsi")]
    ServerNotAvailableButMsNcsi = 111,

    /// <summary>
    /// The XENTRY Xdownloader did not specified an application ID
    /// </summary>
    [JsonPropertyName("NoValidAppId")]
    NoValidAppId = 200,

    /// <summary>
    /// The XENTRY Xdownloader could not store the start key locally on the device
    /// </summary>
    [JsonPropertyName("KeyNotSaved")]
    KeyNotSaved = 201,

    /// <summary>
    /// The XENTRY Xdownloader could not remove the revoked start key locally from the device
    /// </summary>
    [JsonPropertyName("KeyNotDeleted")]
    KeyNotDeleted = 202,

    /// <summary>
    /// The XENTRY Xdownloader did not specified a hardware ID
    /// </summary>
    [JsonPropertyName("NoValidHwdId")]
    NoValidHwdId = 203,

    /// <summary>
    /// This indicates an unknown state of the XENTRY Xdownloader.
    /// <br></br>
    /// <br></br>
    /// This should not occur!
    /// </summary>
    [JsonPropertyName("UnknownState")]
    UnknownState = 500
}
