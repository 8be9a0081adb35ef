/*
 * Holds the details of one start key, embedded as properties in the license response. Identifiers
 * and counters are nullable ints, dates are plain strings, and no member is validated here.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

///<inheritdoc/>
[ExcludeFromCodeCoverage]
public class XentryLicensePropertiesResponse : IResponse
{
    [JsonPropertyName("appId")]
    public int? AppId { get; init; }

    [JsonPropertyName("authorizationString")]
    public string? AuthorizationString { get; init; }

    /// <summary>
    /// The creation, expiration, freeze and start dates all stay strings, so any date format is
    /// passed through unparsed.
    /// </summary>
    [JsonPropertyName("creationDate")]
    public string? CreationDate { get; init; }

    [JsonPropertyName("expirationDate")]
    public string? ExpirationDate { get; init; }

    [JsonPropertyName("freezeDate")]
    public string? FreezeDate { get; init; }

    [JsonPropertyName("hardwareId")]
    public string? HardwareId { get; init; }

    [JsonPropertyName("number")]
    public int? Number { get; init; }

    [JsonPropertyName("parameters")]
    public string? Parameters { get; init; }

    [JsonPropertyName("publicationVersion")]
    public int? PublicationVersion { get; init; }

    [JsonPropertyName("startDate")]
    public string? StartDate { get; init; }

    /// <summary>
    /// Nullable, so a missing flag differs from an explicit false.
    /// </summary>
    [JsonPropertyName("temporary")]
    public bool? Temporary { get; init; }

    [JsonPropertyName("value")]
    public string? Value { get; init; }
}
