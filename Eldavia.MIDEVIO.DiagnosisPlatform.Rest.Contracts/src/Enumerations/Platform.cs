using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported xentry platforms
/// </summary>
public enum Platform
{
    /// <summary>
    /// The platform is not known
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// XENTRY diagnosis device
    /// </summary>
    [JsonPropertyName("XDPAD")]
    XdPad = 1,

    /// <summary>
    /// XENTRY diagnostics device
    /// XDPAD2
    /// </summary>
    [JsonPropertyName("XDPAD2")]
    XdPad2 = 2,

    /// <summary>
    /// XENTRY diagnostics device
    /// XDPAD5
    /// </summary>
    [JsonPropertyName("XDPAD5")]
    XdPad5 = 3,

    /// <summary>
    /// XENTRY OpenShell
    /// </summary>
    [JsonPropertyName("OpenShell")]
    OpenShell = 4,
}
