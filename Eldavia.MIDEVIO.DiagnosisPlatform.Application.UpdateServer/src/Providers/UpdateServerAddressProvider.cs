/*
 * Works out the update server address from the current update server mode. Light yields the
 * loopback address, RetailDataStorage reads the value at local.remoteip from the configured JSON
 * file, and every other mode gives null. The mode comes from the injected
 * IUpdateServerModeProvider, which reads the same file, so a RetailDataStorage result needs the
 * file to be readable for both lookups.
 */
using System.Net;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;

public class UpdateServerAddressProvider : IUpdateServerAddressProvider
{
  /// <summary>
  /// JSON path handed to IJsonParser to pick the remote address out of the configuration file text.
  /// </summary>
  private static readonly string _remoteIpJsonPath = "local.remoteip";
  private readonly IFileSystemService _fileSystemService;
  private readonly IJsonParser _jsonParser;
  /// <summary>
  /// Computed once per instance; IPAddress.Loopback renders as 127.0.0.1.
  /// </summary>
  private readonly string _loopBackIpAddress = IPAddress.Loopback.ToString();
  private readonly ILogger<UpdateServerAddressProvider> _logger;
  private readonly IOptions<UpdateServerProviderOptions> _providerConfiguration;
  private readonly IUpdateServerModeProvider _updateServerModeProvider;

  public UpdateServerAddressProvider(
    IOptions<UpdateServerProviderOptions> providerConfiguration,
    IUpdateServerModeProvider updateServerModeProvider,
    IFileSystemService fileSystemService,
    IJsonParser jsonParser,
    ILogger<UpdateServerAddressProvider> logger)
  {
    _providerConfiguration = providerConfiguration;
    _updateServerModeProvider = updateServerModeProvider;
    _fileSystemService = fileSystemService;
    _jsonParser = jsonParser;
    _logger = logger ?? NullLogger<UpdateServerAddressProvider>.Instance;
  }

  public string? Value
  {
    get
    {
      string? updateServerAddress = GetAddressDependingOnUpdateServerMode();

      _logger.LogDebug(
        "{Provider} return update server address {UpdateServerAddress}",
        nameof(UpdateServerAddressProvider),
        updateServerAddress);

      return updateServerAddress;
    }
  }

  private string? GetAddressDependingOnUpdateServerMode()
  {
    return _updateServerModeProvider.Value switch
    {
      UpdateServerMode.LightUsb => null,
      UpdateServerMode.Light => _loopBackIpAddress,
      UpdateServerMode.Deactived => null,
      UpdateServerMode.RetailDataStorage => GetAddressFromJsonFile(),
      _ => null
    };
  }

  private string? GetAddressFromJsonFile()
  {
    try
    {
      string? jsonString =
        _fileSystemService.ReadAllText(_providerConfiguration.Value.UpdateServerConfigurationFile);

      // A null file text gives null without calling the parser; otherwise the parser's result for
      // local.remoteip, null included, is returned as is.
      return jsonString == null
        ? null
        : _jsonParser.GetValueFromPath(jsonString, _remoteIpJsonPath);
    }
    catch (FileSystemServiceException)
    {
      // Only FileSystemServiceException is turned into null; any other exception from the read or
      // the parser propagates.
      return null;
    }
  }
}
