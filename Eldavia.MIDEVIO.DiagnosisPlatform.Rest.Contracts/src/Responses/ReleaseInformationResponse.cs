/*
 * Carries the active client's release details as a JSON response, with nullable strings and flags
 * plus two integer add-on lists. Every member is init-only, so an instance is fixed once built or
 * deserialized.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

/// <summary>
/// The release information used by the active xentry client
/// </summary>
[ExcludeFromCodeCoverage]
public class ReleaseInformationResponse : IResponse
{
    [JsonPropertyName("addOnTopicalityDate")]
    public string? AddOnTopicalityDate { get; init; }

    /// <summary>
    /// Starts as an empty collection, so it stays empty rather than null when the JSON omits it.
    /// The wire name spells addons in lower case, unlike installedAddOns below.
    /// </summary>
    [JsonPropertyName("installableAddons")]
    public IReadOnlyCollection<int> InstallableAddOns { get; init; } = [];

    [JsonPropertyName("installationDate")]
    public string? InstallationDate { get; init; }

    [JsonPropertyName("installedAddOns")]
    public IReadOnlyCollection<int> InstalledAddOns { get; init; } = [];

    [JsonPropertyName("release")]
    public string? Release { get; init; }

    [JsonPropertyName("releaseDisplayname")]
    public string? ReleaseDisplayname { get; init; }

    [JsonPropertyName("releaseDisplaynameLong")]
    public string? ReleaseDisplaynameLong { get; init; }

    [JsonPropertyName("updateAllowed")]
    public bool? UpdateAllowed { get; init; }

    [JsonPropertyName("updateMandatory")]
    public bool? UpdateMandatory { get; init; }
}
