/*
 * Reads the recovery image version from a configured file, but only on platforms the platform
 * service accepts. Unsupported platforms yield null without touching the file system. A missing
 * file falls back to the regular image version from the injected version provider. A read failure
 * reported as FileSystemServiceException yields null.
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
public class RecoveryVersionProvider(IOptions<ImageInformationProviderOptions> options, IFileSystemService fileSystemService, IPlatformService platformService, IVersionProvider versionProvider, ILogger<RecoveryVersionProvider> logger)
    : IRecoveryVersionProvider
{
    /// <summary>
    /// Index handed to ReadLineFromFile for the line holding the recovery version; the image
    /// version reader uses 2 for its own line.
    /// </summary>
    private static readonly int _recoveryFileLineIndex = 1;
    private readonly IFileSystemService _fileSystemService = fileSystemService;
    private readonly ILogger<RecoveryVersionProvider> _logger = logger ?? NullLogger<RecoveryVersionProvider>.Instance;
    private readonly IPlatformService _platformService = platformService;
    private readonly IOptions<ImageInformationProviderOptions> _providerConfiguration = options;
    private readonly IVersionProvider _versionProvider = versionProvider;

    /// <inheritdoc />
    public string Value => GetRecoveryVersionFromFile();

    private string? GetRecoveryVersionFromFile()
    {
        if (!_platformService.IsXdPad())
        {
            return null;
        }

        // When the recovery file is absent, the regular image version stands in for it. That value
        // is itself null on unsupported platforms or when its own file is missing.
        if (!_fileSystemService.FileExist(_providerConfiguration.Value.RecoveryImageVersionFilepath))
        {
            _logger.LogDebug("File '{RecoveryVersionFile}' does not exist.", _providerConfiguration.Value.RecoveryImageVersionFilepath);
            return _versionProvider.Value;
        }

        try
        {
            var recoveryVersion = _fileSystemService.ReadLineFromFile(path: _providerConfiguration.Value.RecoveryImageVersionFilepath, lineIndex: _recoveryFileLineIndex);
            _logger.LogDebug("{Provider} returns image version {ImageVersion}", nameof(RecoveryVersionProvider), recoveryVersion);
            return recoveryVersion;
        }
        catch (FileSystemServiceException)
        {
            // Only filesystem service failures are swallowed here. Other exceptions from the read
            // reach the caller.
            return null;
        }
    }
}
