using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported operating systems
/// </summary>
public enum OperatingSystem
{
    /// <summary>
    /// The operating system is not known
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// Microsoft Windows 8
    /// </summary>
    [JsonPropertyName("Windows 8")]
    Windows8 = 1,

    /// <summary>
    /// Microsoft Windows 8.1
    /// </summary>
    [JsonPropertyName("Windows 8.1")]
    Windows81 = 2,

    /// <summary>
    /// Microsoft Windows 10
    /// </summary>
    [JsonPropertyName("Windows 10")]
    Windows10 = 3,

    /// <summary>
    /// Microsoft Windows 11
    /// </summary>
    [JsonPropertyName("Windows 11")]
    Windows11 = 4,
}
