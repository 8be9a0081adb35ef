/*
 * Reports when add-ons were last synchronized, reading that timestamp from a different source
 * depending on how the product was installed. Value asks the product provider for the installation
 * technology and dispatches on it. Microsoft Installer installs read a string from a registry
 * value and parse it with a fixed format. Custom installs read the configured update-information
 * XML file and parse the date with the format stored beside it. Any other or missing technology
 * yields null. Both parse steps go through the injected date-time wrapper, and a failed parse
 * gives null rather than an exception.
 */
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Thinktecture;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public class AddonTopicalityDateProvider : IAddonTopicalityDateProvider
{
    /// <summary>
    /// Key path and value name joined by a colon, passed whole to the registry service.
    /// </summary>
    private static readonly string _lastSuccessfulAddOnUpToDateCheckRegistryValueString = "HKLM\\Software\\WOW6432Node\\Mercedes-Benz\\Installation Framework:LastSuccessfulAddOnUpToDateCheck";
    private readonly IDateTimeGlobals _dateTimeGlobals;
    private readonly IFileSystemService _fileSystemService;
    private readonly ILogger<AddonTopicalityDateProvider> _logger;
    private readonly IProductProvider _productProvider;
    private readonly IOptions<ReleaseInformationProviderOptions> _providerConfiguration;
    private readonly IRegistryService _registryService;
    /// <summary>
    /// Month first, then day, four-digit year and 24-hour time; the registry string must match this
    /// layout exactly or the result is null.
    /// </summary>
    private readonly string _registryDateFormat = "MM-dd-yyyy HH:mm:ss";
    private readonly IXmlSerializer _xmlSerializer;

    public AddonTopicalityDateProvider(IFileSystemService fileSystemService, IXmlSerializer xmlSerializer, IProductProvider productProvider, IOptions<ReleaseInformationProviderOptions> providerConfiguration, IRegistryService registryService, IDateTimeGlobals dateTimeGlobals, ILogger<AddonTopicalityDateProvider> logger)
    {
        _fileSystemService = fileSystemService;
        _xmlSerializer = xmlSerializer;
        _productProvider = productProvider;
        _registryService = registryService;
        _providerConfiguration = providerConfiguration;
        _dateTimeGlobals = dateTimeGlobals;
        _logger = logger ?? NullLogger<AddonTopicalityDateProvider>.Instance;
    }

    [SupportedOSPlatform("windows")]
    public DateTime? Value
    {
        get
        {
            // A null product also lands in the default arm, so Value is null when no product is
            // known.
            var lastAddonSynchronizationDate = _productProvider.Value?.InstallationTechnology switch
            {
                InstallationTechnology.MicrosoftInstaller => GetSynchronizationDateFromRegistry(),
                InstallationTechnology.CustomInstaller => GetSynchronizationDateFromXmlFile(),
                _ => GetSynchronizationDateFromAnUnknownInstallerTechnology()
            };
            _logger.LogDebug(message: "{Provider} return last addon synchronization date {LastAddonSynchronizationDate}", nameof(AddonTopicalityDateProvider), lastAddonSynchronizationDate);
            return lastAddonSynchronizationDate;
        }
    }

    private static DateTime? GetSynchronizationDateFromAnUnknownInstallerTechnology()
        => null;

    [SupportedOSPlatform("windows")]
    private DateTime? GetSynchronizationDateFromRegistry()
    {
        var synchronizationDate = _registryService.GetValueFromRegistryKey<string>(_lastSuccessfulAddOnUpToDateCheckRegistryValueString);
        _logger.LogTrace(message: "Value of  last addon synchronization date is {SynchronizationDate}", synchronizationDate);

        // The format has no zone part, so AssumeLocal makes the parsed time count as local time.
        return _dateTimeGlobals.TryParseExact(synchronizationDate, _registryDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var dateTime)
            ? dateTime
            : null;
    }

    private DateTime? GetSynchronizationDateFromXmlFile()
    {
        try
        {
            // Reads the whole file at the path from options; if the read throws
            // FileSystemServiceException, the catch below logs it and returns null.
            var content = _fileSystemService.ReadAllText(_providerConfiguration.Value.UpdateInformationFilepath);
            var updateInformation = _xmlSerializer.Deserialize<Objects.UpdateInformation>(content);
            // If deserialization returns null or Addons is missing, both the date string and its
            // format become null.
            var lastAddonSynchronizationString = updateInformation?.Addons?.LastSyncDate.Value;
            var format = updateInformation?.Addons?.LastSyncDate.Format;
            _logger.LogTrace(message: "Value of last addon synchronization date is {SynchronizationDate} with format {DateTimeFormat}", lastAddonSynchronizationString, format);

            // The format comes from the file itself, so each file can carry its own layout; if the
            // wrapper throws ArgumentNullException for a null input, the catch turns that into
            // null as well.
            return _dateTimeGlobals.TryParseExact(lastAddonSynchronizationString, format, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var dateTime)
                ? dateTime
                : null;
        }
        catch (Exception e) when (e is SerializationException or ArgumentNullException or FileSystemServiceException)
        {
            _logger.LogError(e, message: "Error determ last addon synchronization date from file {UpdateInformationFilepath}", _providerConfiguration.Value.UpdateInformationFilepath);
            return null;
        }
    }
}
