// PLATFORM: .NET
// PURPOSE:  Defines DateTime fields with attributes representing the date format
// DEPENDENCIES
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


// NAMESPACE
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;


// CLASSES ---------------------------------------------------------------------

[ExcludeFromCodeCoverage]
public class FormattedDate
{
    internal static readonly string DefaultFormat = "MM-dd-yyyy HH:mm:ss";

    /// <summary> Gets or sets the format attribute. </summary>
    [XmlAttribute(AttributeName = "format")]
    public string Format { get; set; }

    /// <summary> Gets or sets the text value. </summary>
    [XmlText]
    public string Value { get; set; }

    /// <summary> Initializes a new instance of the <see cref="FormattedDate"/> class. </summary>
    public FormattedDate()
    {
        Format = DefaultFormat;
        Value = string.Empty;
    }
}
