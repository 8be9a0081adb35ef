using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class HardwareIdProvider : IHardwareIdProvider
{
    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<HardwareIdProvider> _logger;

    /// <summary>
    /// The startkey service.
    /// </summary>
    private readonly IStartkeyService _startkeyService;

    /// <summary>
    /// Initializes a new instance of the <see cref="HardwareIdProvider"/> class.
    /// </summary>
    /// <param name="startkeyService">The startkey service.</param>
    /// <param name="logger">The logger.</param>
    public HardwareIdProvider(
        IStartkeyService startkeyService,
        ILogger<HardwareIdProvider> logger)
    {
        _logger = logger ?? NullLogger<HardwareIdProvider>.Instance;
        _startkeyService = startkeyService;
    }

    /// <summary>
    /// Returns the hardware id.
    /// </summary>
    public string? Value
    {
        get
        {
            var hardwareId = GetHardwareIdFromHpsk();

            _logger.LogDebug("{Provider} return hardware id {HardwareId}", nameof(HardwareIdProvider), hardwareId);

            return hardwareId;
        }
    }

    /// <summary>
    /// Returns the hardwareId by querying the HPSK.
    /// </summary>
    /// <returns>The hardwareId.</returns>
    private string? GetHardwareIdFromHpsk()
    {
        try
        {
            return _startkeyService.GetHardwareId();
        }
        catch (Exception exception) when(exception is LicenseAccessException or InvalidHardwareException)
        {
            _logger.LogError(exception, "Error while reading hardware id from HPSK");
            return null;
        }
    }
}
