using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported xentry start key statuses
/// </summary>
public enum StartKeyStatus
{
    /// <summary>
    /// The start key status is not known
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// The start key is valid
    /// </summary>
    [JsonPropertyName("Ok")]
    Ok = 1,

    /// <summary>
    /// The start key does not exist
    /// </summary>
    [JsonPropertyName("NotExist")]
    NotExist = 2,

    /// <summary>
    /// The start key id is invalid
    /// </summary>
    [JsonPropertyName("InvalidId")]
    InvalidId = 3,

    /// <summary>
    /// The start key is expired
    /// </summary>
    [JsonPropertyName("Expired")]
    Expired = 4,

    /// <summary>
    /// The start key dates are invalid
    /// </summary>
    [JsonPropertyName("InvalidDate")]
    InvalidDate = 5
}
