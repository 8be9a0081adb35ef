using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Objects;

/// <summary>
/// Defines a country DTO.
/// </summary>
[ExcludeFromCodeCoverage]
public record CountryDto
{
    /// <summary>
    /// Gets or sets the country.
    /// </summary>
    [JsonPropertyName("country")]
    public string? Country { get; init; }

    /// <summary>
    /// Gets or sets the GeoId.
    /// </summary>
    [JsonPropertyName("geoid")]
    public int? GeoId { get; init; }

    /// <summary>
    /// Gets or sets the IsoCode.
    /// </summary>
    [JsonPropertyName("isocode")]
    public string? IsoCode { get; init; }
}
