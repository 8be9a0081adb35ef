// PLATFORM: .NET
// PURPOSE:  Defines the properties of diagnosis information xml file
// DEPENDENCIES
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


// NAMESPACE
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;


// CLASSES ---------------------------------------------------------------------

[ExcludeFromCodeCoverage]
[XmlRoot(ElementName = "updateInformation")]
public class UpdateInformation
{
    internal static readonly string DefaultDiagnosisApiVersion = "1.0";

    /// <summary> Gets or sets the diagnosis API version.</summary>
    [XmlAttribute("version")]
    public string Version { get; set; } = DefaultDiagnosisApiVersion;

    /// <summary> Gets or sets the release information. </summary>
    [XmlArray("releases", Order = 1)]
    [XmlArrayItem(typeof(ReleasesInformation), ElementName = "release")]
    public List<ReleasesInformation> Releases { get; set; } = [];

    /// <summary> Gets or sets the add-ons information. </summary>
    [XmlElement("addOns", Order = 2)]
    public AddonsInformation Addons { get; set; }
}
