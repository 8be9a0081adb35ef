using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class CountryProvider : ICountryProvider
{
    /// <summary>
    /// String for replacement of geo id registry value.
    /// </summary>
    private static readonly string _geoIdPlaceholder = "[GEOID]";

    /// <summary>
    /// String for json query path.
    /// </summary>
    private static readonly string _geoIdJsonPath = $"$.[?(@.geoid == \"{_geoIdPlaceholder}\")].isocode";

    /// <summary>
    /// String for Windows registry value for the geo id.
    /// </summary>
    private static readonly string _geoIdRegistryValueString = @"HKU\.DEFAULT\Control Panel\International\Geo:Nation";

    /// <summary>
    /// The filesystem service.
    /// </summary>
    private readonly IFileSystemService _fileSystemService;

    /// <summary>
    /// The json serializer.
    /// </summary>
    private readonly IJsonSerializer _jsonSerializer;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<CountryProvider> _logger;

    /// <summary>
    /// The oem information service.
    /// </summary>
    private readonly IOemInformationService _oemInformationService;

    /// <summary>
    /// The platform provider.
    /// </summary>
    private readonly IPlatformProvider _platformProvider;

    /// <summary>
    /// The options configuration of get device information provider.
    /// </summary>
    private readonly IOptions<DeviceInformationProviderOptions> _providerConfiguration;

    /// <summary>
    /// The registry service.
    /// </summary>
    private readonly IRegistryService _registryService;

    /// <summary>
    /// The xml file parser.
    /// </summary>
    private readonly IXmlParser _xmlParser;

    /// <summary>
    /// Initializes a new instance of the <see cref="CountryProvider"/> class.
    /// </summary>
    /// <param name="fileSystemService">The file system service.</param>
    /// <param name="oemInformationService">The oem information service.</param>
    /// <param name="registryService">The registry service.</param>
    /// <param name="jsonSerializer">The json serializer.</param>
    /// <param name="xmlParser">The xml file parser.</param>
    /// <param name="platformProvider">The platform provider.</param>
    /// <param name="configuration">The options configuration of get device information provider.</param>
    /// <param name="logger">The logger.</param>
    public CountryProvider(
        IFileSystemService fileSystemService,
        IOemInformationService oemInformationService,
        IRegistryService registryService,
        IJsonSerializer jsonSerializer,
        IXmlParser xmlParser,
        IPlatformProvider platformProvider,
        IOptions<DeviceInformationProviderOptions> configuration,
        ILogger<CountryProvider> logger)
    {
        _fileSystemService = fileSystemService;
        _oemInformationService = oemInformationService;
        _registryService = registryService;
        _jsonSerializer = jsonSerializer;
        _xmlParser = xmlParser;
        _platformProvider = platformProvider;
        _providerConfiguration = configuration;
        _logger = logger ?? NullLogger<CountryProvider>.Instance;
    }

    /// <summary>
    /// Returns the value of the country.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public string? Value
        => GetCountry();

    /// <summary>
    /// Gets the country of the deviceInformation.
    /// </summary>
    /// <returns>The country of the deviceInformation.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetCountry()
    {
        var country = _platformProvider.Value switch
        {
            // CountryProviderDiagnosisPad 1
            Platform.DiagnosisPad1 => GetCountryOfDiagnosisPad1(),

            // CountryProviderDiagnosisPad 2
            Platform.DiagnosisPad2 => GetCountryFromOemInformationService(),

            // CountryProviderDiagnosisPad 3 - MB-XDPad 5
            Platform.DiagnosisPad3 => GetCountryFromOemInformationService(),

            // CountryProviderOpenShell
            Platform.OpenShell => GetCountryFromRegistryGeoId(),
            _ => null,
        };

        _logger.LogDebug("{Provider} return country {Country}.", nameof(CountryProvider), country);

        return country;
    }

    /// <summary>
    /// Returns country by querying OemInformationService.
    /// </summary>
    /// <returns>Country of device.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetCountryFromOemInformationService()
    {
        var country = _oemInformationService.Country;
        if (country == null)
        {
            _logger.LogDebug("Using fallback GeoId for country.");
            country = GetCountryFromRegistryGeoId();
        }

        return country;
    }

    /// <summary>
    /// Returns country by querying registry geo id value.
    /// </summary>
    /// <returns>Country of device.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetCountryFromRegistryGeoId()
    {
        var id = _registryService.GetValueFromRegistryKey<int?>(_geoIdRegistryValueString);
        if (id == null)
        {
            return null;
        }

        var content = _fileSystemService.ReadAllText(_providerConfiguration.Value.CountryGeoIdMappingFilepath);
        var iso = _jsonSerializer.Deserialize<List<CountryDto>>(content)?.Find(x => x.GeoId == id)?.IsoCode;
        _logger.LogDebug("Resolved iso code '{IsoCode}' for geo id '{GeoId}'.", iso, id);
        return iso;
    }

    /// <summary>
    /// Returns country by querying SystemXml.
    /// If the SystemXml file cannot be found we take the GeoId of the registry with "HKU\.DEFAULT\Control Panel\International\Geo:Nation".
    /// </summary>
    /// <returns>Country of device.</returns>
    [SupportedOSPlatform("windows")]
    private string? GetCountryOfDiagnosisPad1()
    {
        string? country = null;

        try
        {
            var xml = _fileSystemService.ReadAllText(_providerConfiguration.Value.CountryFilepath);

            country = _xmlParser.GetInnerTextFromXPath(xml, _providerConfiguration.Value.CountryXPath);

            _logger.LogTrace(
                "Value of country from XML {SystemXmlFile} is {Country}.",
                _providerConfiguration.Value.CountryFilepath,
                country);
        }
        catch (FileSystemServiceException exception)
        {
            _logger.LogError(exception, "Error while reading country from system xml file.");
        }

        // country can be null due to:
        // - the system xml file does not exist
        // - the system xml file contains no country node
        if (country == null)
        {
            _logger.LogDebug("Using fallback GeoId for country.");
            country = GetCountryFromRegistryGeoId();
        }

        return country;
    }
}
