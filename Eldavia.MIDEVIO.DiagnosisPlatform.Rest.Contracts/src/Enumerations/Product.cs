using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

/// <summary>
/// An enumeration of the different supported xentry products
/// </summary>
public enum Product
{
    /// <summary>
    /// The product is not known
    /// </summary>
    [JsonPropertyName("Unknown")]
    Unknown = 0,

    /// <summary>
    /// XENTRY Diagnosis
    /// </summary>
    [JsonPropertyName("XENTRY Diagnosis")]
    XentryDiagnosis = 1,

    /// <summary>
    /// XENTRY Pass Thru
    /// </summary>
    [JsonPropertyName("XENTRY Pass Thru")]
    XentryPassThru = 2,
}
