/*
 * Decides whether the current device belongs to a fixed set of three diagnosis pad platforms. It
 * checks the platform reported by the device information provider and logs at information level
 * whenever that platform is not in the set.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Services;

/// <summary>
/// Platform service
/// </summary>
public class PlatformService : IPlatformService
{
    private readonly ILogger<PlatformService> _logger;
    private readonly IDeviceInformationProvider _deviceInformationProvider;

    /// <summary>
    /// Fixed set consulted by IsXdPad; adding a platform here makes both version providers read
    /// their files on it.
    /// </summary>
    private static readonly ICollection<Platform> _xdPadPlatforms = [Platform.DiagnosisPad1, Platform.DiagnosisPad2, Platform.DiagnosisPad3];

    /// <summary>
    /// Constructor.
    /// </summary>
    public PlatformService(IDeviceInformationProvider deviceInformationProvider, ILogger<PlatformService> logger)
    {
        _deviceInformationProvider = deviceInformationProvider;
        _logger = logger ?? NullLogger<PlatformService>.Instance;
    }

    /// <inheritdoc />
    public bool IsXdPad()
    {
        bool isSupported = _xdPadPlatforms.Contains(_deviceInformationProvider.Value.Platform);

        if (!isSupported)
        {
            _logger.LogInformation("Current platform '{Platform}' is not supported. Supported platforms are '{SupportedPlatforms}'.",
                _deviceInformationProvider.Value.Platform, CreateSupportedPlatformsString());
        }

        return isSupported;
    }

    private static string CreateSupportedPlatformsString()
    {
        // For the three entries this yields their names joined by commas, for example
        // DiagnosisPad1,DiagnosisPad2,DiagnosisPad3.
        return string.Join(',', _xdPadPlatforms).TrimEnd(',');
    }
}
