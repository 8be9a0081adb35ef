/*
 * Reads the image version from the configured version file, but only on platforms the platform
 * service accepts. Each read repeats the platform check, the existence check and the file read.
 * Every failure path yields null instead of throwing: an unsupported platform, a missing file, or
 * a FileSystemServiceException.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;

/// <inheritdoc />
public class VersionProvider(IOptions<ImageInformationProviderOptions> configuration, IFileSystemService fileSystemService, IPlatformService platformService, ILogger<VersionProvider> logger)
    : IVersionProvider
{
    /// <summary>
    /// Index handed to ReadLineFromFile for the version line; the recovery reader uses 1 for the
    /// same purpose.
    /// </summary>
    private static readonly int _versionFileLineIndex = 2;
    private readonly IFileSystemService _fileSystemService = fileSystemService;
    private readonly ILogger<VersionProvider> _logger = logger ?? NullLogger<VersionProvider>.Instance;
    private readonly IPlatformService _platformService = platformService;
    private readonly IOptions<ImageInformationProviderOptions> _providerConfiguration = configuration;

    /// <inheritdoc />
    public string Value => GetVersionFromFile();

    private string? GetVersionFromFile()
    {
        if (!_platformService.IsXdPad())
        {
            return null;
        }

        // Unlike the recovery provider, this provider has no fallback for a missing file and
        // returns null.
        if (!_fileSystemService.FileExist(_providerConfiguration.Value.ImageVersionFilepath))
        {
            _logger.LogDebug("File '{VersionFile}' does not exist.", _providerConfiguration.Value.ImageVersionFilepath);
            return null;
        }

        try
        {
            var version = _fileSystemService.ReadLineFromFile(path: _providerConfiguration.Value.ImageVersionFilepath, lineIndex: _versionFileLineIndex);
            _logger.LogDebug("{Provider} returns image version {ImageVersion}", nameof(VersionProvider), version);
            return version;
        }
        catch (FileSystemServiceException)
        {
            // Other exception types are not caught and reach the caller.
            return null;
        }
    }
}
