// PLATFORM: .NET
// PURPOSE:  Defines the properties of the <addOns> section of the 
//           VersionInformation.xml file
// DEPENDENCIES
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


// NAMESPACE
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;


// CLASSES ---------------------------------------------------------------------

[ExcludeFromCodeCoverage]
public class AddonsInformation
{
    /// <summary> Gets or sets the formatted last sync date. </summary>
    [XmlAttribute("lastSync")]
    public string LastSuccessfulAddOnUpToDateCheck
    {
        get => LastSyncDate.Value;
        set => LastSyncDate.Value = value;
    }

    /// <summary> Gets or sets the formatted last sync date. </summary>
    [XmlIgnore]
    public FormattedDate LastSyncDate { get; set; } = new();

    /// <summary> Gets or sets the addon elements. </summary>
    [XmlElement("addOn")]
    public List<AddonElementInformation> AddonElements { get; set; } = [];
}
