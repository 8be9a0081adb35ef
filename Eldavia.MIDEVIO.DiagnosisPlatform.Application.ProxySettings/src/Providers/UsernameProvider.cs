using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// The service to get the username of the manual configurated proxy.
/// </summary>
public class UsernameProvider : IUsernameProvider
{
    private static readonly string _usernameJsonPath = "Username";
    private readonly IOptions<ProxySettingsProviderOptions> _configuration;
    private readonly IFileSystemService _fileSystemService;
    private readonly IJsonParser _jsonParser;
    private readonly ILogger<UsernameProvider> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="UsernameProvider"/> class.
    /// </summary>
    /// <param name="fileSystemService">The file system service.</param>
    /// <param name="jsonParser">The JSON parser.</param>
    /// <param name="configuration">The configuration.</param>
    /// <param name="logger">The logger.</param>
    public UsernameProvider(IFileSystemService fileSystemService, IJsonParser jsonParser,
        IOptions<ProxySettingsProviderOptions> configuration, ILogger<UsernameProvider> logger)
    {
        _fileSystemService = fileSystemService;
        _jsonParser = jsonParser;
        _configuration = configuration;
        _logger = logger ?? NullLogger<UsernameProvider>.Instance;
    }

    /// <summary>
    /// Gets the username of the manual configured proxy.
    /// </summary>
    /// <returns>The username if found, otherwise <c>null</c>.</returns>
    [SupportedOSPlatform("windows")]
    public string? Value
    {
        get
        {
            var username = GetProxyUsernameFromFile();
            _logger.LogDebug("{Provider} return proxy username '{ProxyUsername}'.", nameof(UsernameProvider),
                username == null ? username : "******");
            return username;
        }
    }

    private string? GetProxyUsernameFromFile()
    {
        try
        {
            var file = _configuration.Value.ProxyCredentialsFilepath;
            var fileContent = _fileSystemService.ReadAllText(file!);
            return _jsonParser.GetValueFromPath(fileContent, _usernameJsonPath);
        }
        catch (FileSystemServiceException fssEx)
        {
            _logger.LogError(fssEx, "Error while trying to read proxy username from file '{File}'.",
                _configuration.Value.ProxyCredentialsFilepath);
            return null;
        }
    }
}
