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
/// The service to get the password of the manual configurated proxy.
/// </summary>
public class PasswordProvider : IPasswordProvider
{
    private static readonly string _passwordJsonPath = "Password";
    private readonly IOptions<ProxySettingsProviderOptions> _configuration;
    private readonly IFileSystemService _fileSystemService;
    private readonly IJsonParser _jsonParser;
    private readonly ILogger<PasswordProvider> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordProvider"/> class.
    /// </summary>
    /// <param name="fileSystemService">The file system service.</param>
    /// <param name="jsonParser">The JSON parser.</param>
    /// <param name="configuration">The configuration.</param>
    /// <param name="logger">The logger.</param>
    public PasswordProvider(IFileSystemService fileSystemService, IJsonParser jsonParser,
        IOptions<ProxySettingsProviderOptions> configuration, ILogger<PasswordProvider> logger)
    {
        _fileSystemService = fileSystemService;
        _jsonParser = jsonParser;
        _configuration = configuration;
        _logger = logger ?? NullLogger<PasswordProvider>.Instance;
    }

    /// <summary>
    /// Gets the password of the manual configurated proxy.
    /// </summary>
    /// <returns>The password if found, otherwise <c>null</c>.</returns>
    [SupportedOSPlatform("windows")]
    public string? Value
    {
        get
        {
            var password = GetProxyPasswordFromFile();
            _logger.LogDebug("{Provider} return proxy password '{ProxyPassword}'.", nameof(PasswordProvider),
                password == null ? password : "******");
            return password;
        }
    }

    private string? GetProxyPasswordFromFile()
    {
        try
        {
            var file = _configuration.Value.ProxyCredentialsFilepath;
            var fileContent = _fileSystemService.ReadAllText(file!);
            return _jsonParser.GetValueFromPath(fileContent, _passwordJsonPath);
        }
        catch (FileSystemServiceException fssEx)
        {
            _logger.LogError(fssEx, "Error while trying to read proxy user password from file '{File}'.",
                _configuration.Value.ProxyCredentialsFilepath);
            return null;
        }
    }
}
