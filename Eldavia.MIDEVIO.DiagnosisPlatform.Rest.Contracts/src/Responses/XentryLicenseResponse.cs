/*
 * Pairs a start key's details with its status for the active client.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

/// <summary>
/// The active xentry client startkey
/// </summary>
[ExcludeFromCodeCoverage]
public class XentryLicenseResponse : IResponse
{
    [JsonPropertyName("properties")]
    public XentryLicensePropertiesResponse? Properties { get; init; }

    /// <summary>
    /// Not nullable, so a missing status reads as Unknown, the enum's zero value.
    /// </summary>
    [JsonPropertyName("status")]
    public StartKeyStatus Status { get; init; }
}
