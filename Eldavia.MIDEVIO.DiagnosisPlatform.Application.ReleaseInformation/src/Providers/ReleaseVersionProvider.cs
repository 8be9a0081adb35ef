/*
 * Determines the active release's version string, choosing the source by the product's
 * installation technology. For the custom installer it returns the registry value as stored. For
 * the Microsoft installer it reads the active release entry of a deserialized XML
 * update-information file, whose text must be two space-separated tokens with the second, stripped
 * of parentheses, having three dot-separated parts. Other technologies, malformed text and the
 * listed read and deserialization errors give null.
 */
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Runtime.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public class ReleaseVersionProvider : IReleaseVersionProvider
{
  #region Constants
  /// <summary>
  /// The part after the colon is the value name, and the part before it is the key path.
  /// </summary>
  private static readonly string _releaseVersionValuePath =
    @"HKLM\Software\WOW6432Node\Mercedes-Benz\Installation Framework:ReleaseVersionString";
  private static readonly char _spaceSeperator = ' ';
  private static readonly char _versionSeparator = '.';
  #endregion

  #region Fields
  private readonly IFileSystemService _fileSystemService;

  private readonly ILogger<ReleaseVersionProvider> _logger;
  private readonly IProductProvider _productProvider;
  /// <summary>
  /// The options are read once in the constructor, so this instance keeps the paths it was built
  /// with.
  /// </summary>
  private readonly ReleaseInformationProviderOptions _providerConfiguration;
  private readonly IRegistryService _registryService;
  private readonly IXmlSerializer _xmlSerializer;
  #endregion

  #region Constructors
  public ReleaseVersionProvider(
    IFileSystemService fileSystemService,
    IXmlSerializer xmlSerializer,
    IProductProvider productProvider,
    IOptions<ReleaseInformationProviderOptions> providerConfiguration,
    IRegistryService registryService,
    ILogger<ReleaseVersionProvider> logger)
  {
    _fileSystemService     = fileSystemService;
    _xmlSerializer         = xmlSerializer;
    _productProvider       = productProvider;
    _registryService       = registryService;
    _providerConfiguration = providerConfiguration.Value;
    _logger                = logger ?? NullLogger<ReleaseVersionProvider>.Instance;
  }
  #endregion

  #region Properties
  [SupportedOSPlatform("windows")]
  public string? Value
  {
    get
    {
      // A null product and any unrecognized technology both reach the discard arm and return null.
      var releaseVersion = _productProvider.Value?.InstallationTechnology switch
      {
        InstallationTechnology.CustomInstaller    => GetReleaseVersionFromRegistry(),
        InstallationTechnology.MicrosoftInstaller => GetReleaseVersionFromXmlFile(),
        _                                         => GetReleaseVersionFromAnUnknownInstallerTechnology()
      };

      _logger.LogDebug("{Provider} return release version {ReleaseVersion}.", nameof(ReleaseVersionProvider), releaseVersion);

      return releaseVersion;
    }
  }
  #endregion

  #region Private Methods
  private static string? GetReleaseVersionFromAnUnknownInstallerTechnology() => null;

  /// <summary>
  /// The registry string is returned as stored, without the shape checks that the XML branch
  /// applies.
  /// </summary>
  [SupportedOSPlatform("windows")]
  private string? GetReleaseVersionFromRegistry() =>
    _registryService.GetValueFromRegistryKey<string>(_releaseVersionValuePath);

  private string? GetReleaseVersionFromXmlFile()
  {
    try
    {
      var fileContent = _fileSystemService.ReadAllText(_providerConfiguration.UpdateInformationFilepath);
      var xmlObject   = _xmlSerializer.Deserialize<UpdateInformation>(fileContent);
      // Takes the first Active release; with none, or with no InstalledRelease, the string is null
      // and the empty array below fails the length check.
      var releaseVersionString   = xmlObject?.Releases.FirstOrDefault(x => x.Status == ReleaseStatus.Active)?.InstalledRelease;
      var releaseVersionArray  = releaseVersionString?.Split(_spaceSeperator) ?? Array.Empty<string>();
      // Exactly one space is required: 'Release (1.2.3)' splits into two tokens, while 'Release
      // (1.2.3) beta' gives three and returns null.
      if (releaseVersionArray.Length != 2)
      {
        return null;
      }

      // Trim strips every leading and trailing parenthesis, so '(1.2.3)' becomes '1.2.3'.
      var version  = releaseVersionArray.Last().Trim('(', ')');
      var versions = version?.Split(_versionSeparator) ?? Array.Empty<string>();

      return versions.Length == 3 ? version : null;
    }
    catch (Exception ex) when (
      ex is SerializationException
      or ArgumentNullException
      or FileSystemServiceException)
    {
      // After logging, control falls out of the catch to the shared null return.
      _logger.LogError(
        ex,
        "Error while determining release version from file {UpdateInformationFilepath}.", _providerConfiguration.UpdateInformationFilepath);
    }

    return null;
  }
  #endregion
}
