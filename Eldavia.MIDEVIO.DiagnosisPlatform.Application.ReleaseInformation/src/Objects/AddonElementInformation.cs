// PLATFORM: .NET
// PURPOSE:  Defines the addon element added to the <addOn> section of the 
//           VersionInformation.xml file
// DEPENDENCIES
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


// NAMESPACE
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;


// CLASSES ---------------------------------------------------------------------

[ExcludeFromCodeCoverage]
[XmlRoot(ElementName = "addon")]
public class AddonElementInformation
{
    /// <summary> Gets or sets the formatted installation date. </summary>
    [XmlAttribute(AttributeName = "installationDate")]
    public string InstallationDate
    {
        get => InstallationDateFormatted.Value;
        set => InstallationDateFormatted.Value = value;
    }

    /// <summary> Gets or sets the formatted installation date instance. </summary>
    [XmlIgnore]
    public FormattedDate InstallationDateFormatted { get; set; } = new();
}
