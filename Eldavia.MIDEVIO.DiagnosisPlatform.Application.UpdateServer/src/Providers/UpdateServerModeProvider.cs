/*
 * Reads the update server mode from the JSON configuration file named in the options. The text at
 * local.mode is looked up in a fixed table of code strings, and anything that cannot be read or
 * matched becomes UpdateServerMode.Unknown. Each read of Value goes to the file again, which is
 * why the shown registration wraps this class in a caching decorator.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;

public class UpdateServerModeProvider : IUpdateServerModeProvider
{
  /// <summary>
  /// Maps the mode codes found in the file to enum values; the keys are digit strings, so a code
  /// such as 3 or an empty string is not in the table.
  /// </summary>
  private static readonly Dictionary<string, UpdateServerMode> _updateServerModeMap = new(
    StringComparer.OrdinalIgnoreCase)
  {
    { "0", UpdateServerMode.Deactived },
    { "1", UpdateServerMode.RetailDataStorage },
    { "2", UpdateServerMode.Light },
    { "4", UpdateServerMode.LightUsb },
    { "99", UpdateServerMode.Unknown }
  };
  private static readonly string _xusModeJsonPath = "local.mode";
  private readonly IFileSystemService _fileSystemService;
  private readonly IJsonParser _jsonParser;
  private readonly ILogger<UpdateServerModeProvider> _logger;
  private readonly IOptions<UpdateServerProviderOptions> _providerConfiguration;

  public UpdateServerModeProvider(
    IOptions<UpdateServerProviderOptions> providerConfiguration,
    IFileSystemService fileSystemService,
    IJsonParser jsonParser,
    ILogger<UpdateServerModeProvider> logger)
  {
    _providerConfiguration = providerConfiguration;
    _fileSystemService = fileSystemService;
    _jsonParser = jsonParser;
    _logger = logger ?? NullLogger<UpdateServerModeProvider>.Instance;
  }

  public UpdateServerMode Value
  {
    get
    {
      UpdateServerMode updateServerMode = GetUpdateServerModeFromJson();

      _logger.LogDebug(
        "{Provider} return update server mode {UpdateServerMode}",
        nameof(UpdateServerModeProvider),
        updateServerMode);

      return updateServerMode;
    }
  }

  private UpdateServerMode GetUpdateServerModeFromJson()
  {
    try
    {
      string? jsonString =
        _fileSystemService.ReadAllText(_providerConfiguration.Value.UpdateServerConfigurationFile);

      // Missing file content is reported as Unknown rather than passed to the parser.
      if (jsonString == null)
      {
        return UpdateServerMode.Unknown;
      }

      string? xusModeValue = _jsonParser.GetValueFromPath(jsonString, _xusModeJsonPath);

      // A file without a value at local.mode also yields Unknown.
      if (xusModeValue == null)
      {
        return UpdateServerMode.Unknown;
      }

      // Example: a local.mode value of 2 maps to Light and 1 to RetailDataStorage, while 7 falls
      // through to Unknown.
      return _updateServerModeMap.ContainsKey(xusModeValue)
        ? _updateServerModeMap[xusModeValue]
        : UpdateServerMode.Unknown;
    }
    catch (Exception ex) when (ex is FileSystemServiceException or ArgumentNullException)
    {
      // Only these two exception types become Unknown; any other exception reaches the caller.
      return UpdateServerMode.Unknown;
    }
  }
}
