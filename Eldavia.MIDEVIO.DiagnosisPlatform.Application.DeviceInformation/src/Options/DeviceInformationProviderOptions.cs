using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Options;

/// <summary>
/// The options of the device information providers.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "No logic to test.")]
public class DeviceInformationProviderOptions
{
    /// <summary>
    /// The path of the system XML file holding the country (DiagnosisPad 1).
    /// </summary>
    public string CountryFilepath { get; init; } = default!;

    /// <summary>
    /// The XPath of the country in the system XML file.
    /// </summary>
    public string CountryXPath { get; init; } = default!;

    /// <summary>
    /// The path of the JSON file mapping GeoIds to ISO country codes.
    /// </summary>
    public string CountryGeoIdMappingFilepath { get; init; } = default!;
}
