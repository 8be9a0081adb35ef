using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported XENTRY installer technologies
/// </summary>
public enum InstallerTechnology
{
    /// <summary>
    /// The installer technology is not known
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// The XENTRY installer uses Microsoft Installer (msi)
    /// </summary>
    [JsonPropertyName("MSI")]
    MicrosoftInstaller = 1,

    /// <summary>
    /// The XENTRY installer uses a custom installer
    /// </summary>
    [JsonPropertyName("CI")]
    CustomInstaller = 2,
}
