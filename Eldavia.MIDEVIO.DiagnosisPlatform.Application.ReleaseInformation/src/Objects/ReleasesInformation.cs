// PLATFORM: .NET
// PURPOSE:  Defines the properties of the <releases> section of the 
//           VersionInformation.xml file
// DEPENDENCIES
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


// NAMESPACE
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;


// CLASSES ---------------------------------------------------------------------

[ExcludeFromCodeCoverage]
public class ReleasesInformation
{
    #region Properties

    /// <summary> Gets or sets the installed release version. </summary>
    [XmlText]
    public string InstalledRelease { get; set; } = string.Empty;

    /// <summary> Gets or sets the release status. </summary>
    [XmlAttribute(AttributeName = "status")]
    public ReleaseStatus Status { get; set; } = ReleaseStatus.Unknown;
    #endregion Properties

    #region Parameters

    /// <summary> Gets or sets the formatted installation date. </summary>
    [XmlAttribute(AttributeName = "installationDate")]
    public string InstallationDate
    {
        get => InstallationDateFormatted.Value;
        set => InstallationDateFormatted.Value = value;
    }

    /// <summary> Gets or sets the formatted installation date. </summary>
    [XmlIgnore]
    public FormattedDate InstallationDateFormatted { get; set; } = new();
    #endregion Parameters
}

// ENUM ------------------------------------------------------------------------
/// <summary> defines the release status enumeration </summary>
public enum ReleaseStatus
{
    [XmlEnum(Name = "active")]
    Active,

    [XmlEnum(Name = "inactive")]
    Inactive,

    [XmlEnum(Name = "unknown")]
    Unknown
}
