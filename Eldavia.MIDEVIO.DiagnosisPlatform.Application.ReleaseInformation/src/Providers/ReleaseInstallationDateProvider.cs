/*
 * Determines when the active release was installed, choosing the source by the product's
 * installation technology. For the custom installer it reads a date string from the registry, and
 * for the Microsoft installer it reads the active release entry of a deserialized XML
 * update-information file. Any other or unknown technology yields null. Both branches parse
 * through the injected date-time helper, so a string that fails to parse also yields null. The XML
 * branch also turns the listed read and deserialization errors into a logged null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Thinktecture;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public class ReleaseInstallationDateProvider : IReleaseInstallationDateProvider
{
  #region Constants
  /// <summary>
  /// Serves both as the key separator when the registry path is built and as the split character
  /// for the stored value, so only the text before the first backslash is parsed.
  /// </summary>
  private static readonly char _releaseInstallationDateRegistrySeparator = '\\';

  /// <summary>
  /// The four exact patterns cover each mix of one- and two-digit month and day, all with a
  /// four-digit year and 24-hour time.
  /// </summary>
  private static readonly string[] _releaseInstallationDateValueFormats =
  {
    "M-d-yyyy HH:mm:ss",
    "M-dd-yyyy HH:mm:ss",
    "MM-d-yyyy HH:mm:ss",
    "MM-dd-yyyy HH:mm:ss",
  };

  /// <summary>
  /// Static readonly fields initialize in textual order, so the separator above must stay declared
  /// first or this concatenation would see its default char. The colon splits the key path from the
  /// value name.
  /// </summary>
  private static readonly string _releaseInstallationDateValuePath =
    "HKLM"                                    + // Start the registry key path with HKEY_LOCAL_MACHINE
    _releaseInstallationDateRegistrySeparator +
    "Software"                                + // One level below HKEY_LOCAL_MACHINE
    _releaseInstallationDateRegistrySeparator +
    "WOW6432Node"                             + // One level below "Software"
    _releaseInstallationDateRegistrySeparator +
    "Mercedes-Benz"                           +
    _releaseInstallationDateRegistrySeparator +
    "Installation Framework"                  +
    ":"                                       +
    "LastDVDUpdateAction"; // Value we want to retrieve. Always append the value name with ":"
  #endregion

  #region Fields
  private readonly IDateTimeGlobals _dateTimeGlobals;
  private readonly IFileSystemService _fileSystemService;

  private readonly ILogger<ReleaseInstallationDateProvider> _logger;
  private readonly IProductProvider _productProvider;
  /// <summary>
  /// Kept as IOptions and read through Value at each call rather than copied in the constructor.
  /// </summary>
  private readonly IOptions<ReleaseInformationProviderOptions> _providerConfiguration;
  private readonly IRegistryService _registryService;
  private readonly IXmlSerializer _xmlSerializer;
  #endregion

  #region Constructors
  public ReleaseInstallationDateProvider(
    IFileSystemService fileSystemService,
    IXmlSerializer xmlSerializer,
    IProductProvider productProvider,
    IOptions<ReleaseInformationProviderOptions> providerConfiguration,
    IRegistryService registryService,
    IDateTimeGlobals dateTimeGlobals,
    ILogger<ReleaseInstallationDateProvider> logger)
  {
    _fileSystemService      = fileSystemService;
    _xmlSerializer          = xmlSerializer;
    _productProvider        = productProvider;
    _registryService        = registryService;
    _providerConfiguration  = providerConfiguration;
    _dateTimeGlobals        = dateTimeGlobals;
    _logger                 = logger ?? NullLogger<ReleaseInstallationDateProvider>.Instance;
  }
  #endregion

  #region Properties
  [SupportedOSPlatform("windows")]
  public DateTime? Value
  {
    get
    {
      // A null product falls through the null-conditional to the discard arm and gives null, just
      // as an unrecognized technology does.
      var releaseInstallationDate = _productProvider.Value?.InstallationTechnology switch
      {
        InstallationTechnology.CustomInstaller    => GetReleaseInstallationDateFromRegistry(),
        InstallationTechnology.MicrosoftInstaller => GetInstallationDateFromXmlFile(),
        _                                         => GetInstallationDateFromAnUnknownInstallerTechnology()
      };

      _logger.LogDebug(
        "{Provider} return release installation date {ReleaseInstallationDate}",
        nameof(ReleaseInstallationDateProvider),
        releaseInstallationDate);

      return releaseInstallationDate;
    }
  }
  #endregion

  #region Private Methods
  private static DateTime? GetInstallationDateFromAnUnknownInstallerTechnology() => default;

  private DateTime? GetInstallationDateFromXmlFile()
  {
    try
    {
      var fileContent = _fileSystemService.ReadAllText(_providerConfiguration.Value.UpdateInformationFilepath);

      var xmlObject = _xmlSerializer.Deserialize<UpdateInformation>(fileContent);

      // Both lookups take the first Active release, so value and format come from the same entry;
      // with no Active release both are null and are passed to the parse as they are.
      var xmlDateString = xmlObject?.Releases.FirstOrDefault(x => x.Status == ReleaseStatus.Active)?.InstallationDateFormatted.Value;
      var dateFormat    = xmlObject?.Releases.FirstOrDefault(x => x.Status == ReleaseStatus.Active)?.InstallationDateFormatted.Format;

      _logger.LogTrace(
        "Value of release installation date is {ReleaseInstallationDate} with format {DateTimeFormat}",
        xmlDateString,
        dateFormat);

      // The format comes from the file itself, and AssumeLocal treats a string without zone
      // information as local time; a failed parse returns null.
      return _dateTimeGlobals.TryParseExact(
        xmlDateString,
        dateFormat,
        CultureInfo.InvariantCulture,
        DateTimeStyles.AssumeLocal,
        out var dateTime)
        ? dateTime
        : default;
    }
    catch (Exception ex) when (
      ex is SerializationException
      or ArgumentNullException
      or FileSystemServiceException)
    {
      // Only the three filtered exception types are logged and mapped to null; any other exception
      // propagates out of the getter.
      _logger.LogError(
        ex,
        "Error determ installation date of release from file {UpdateInformationFilepath}",
        _providerConfiguration.Value.UpdateInformationFilepath);

      return default;
    }
  }

  [SupportedOSPlatform("windows")]
  private DateTime? GetReleaseInstallationDateFromRegistry()
  {
    // A missing value gives null through the null-conditional; otherwise Split always returns at
    // least one piece, so a string without a backslash is kept whole.
    var releaseInstallationDate =
      _registryService.GetValueFromRegistryKey<string>(_releaseInstallationDateValuePath)?
        .Split(_releaseInstallationDateRegistrySeparator)
        .FirstOrDefault();

    // Unlike the XML branch, the patterns here are fixed and no date style is applied.
    return _dateTimeGlobals.TryParseExact(
      releaseInstallationDate,
      _releaseInstallationDateValueFormats,
      CultureInfo.InvariantCulture,
      DateTimeStyles.None,
      out var dateTime)
      ? dateTime
      : default;
  }
  #endregion
}
