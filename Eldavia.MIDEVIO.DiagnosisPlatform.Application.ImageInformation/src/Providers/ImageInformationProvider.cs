/*
 * Builds a new image information model on each read by combining the recovery version and the
 * image version from two injected providers, then logs the model at trace level.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;

public class ImageInformationProvider(IRecoveryVersionProvider recoveryVersionProvider, IVersionProvider versionProvider, ILogger<ImageInformationProvider> logger) : IImageInformationProvider
{
    /// <summary>
    /// A null logger is replaced by the no-op logger, so the trace call needs no null check.
    /// </summary>
    private readonly ILogger<ImageInformationProvider> _logger = logger ?? NullLogger<ImageInformationProvider>.Instance;

    /// <inheritdoc />
    public ImageInformationModel Value => GetImageInformationModelFromProviders();

    private ImageInformationModel GetImageInformationModelFromProviders()
    {
        // Both providers are queried again each time Value is read, so any caching depends on how
        // they are registered.
        var imageInformationModel = new ImageInformationModel
        {
            RecoveryVersion = recoveryVersionProvider.Value,
            Version = versionProvider.Value
        };

        _logger.LogTrace("{Provider} returns {ImageInformation}.", nameof(ImageInformationProvider), imageInformationModel);

        return imageInformationModel;
    }
}
