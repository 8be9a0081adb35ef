using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class SystemNumberProvider : ISystemNumberProvider
{
    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<SystemNumberProvider> _logger;

    /// <summary>
    /// The oem information service.
    /// </summary>
    private readonly IOemInformationService _oemInformationService;

    /// <summary>
    /// The zbus service.
    /// </summary>
    private readonly IZbusService _zbusService;

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemNumberProvider"/> class.
    /// </summary>
    /// <param name="oemInformationService">The oem information service.</param>
    /// <param name="zbusService">The zbus service.</param>
    /// <param name="logger">The logger.</param>
    public SystemNumberProvider(
        IOemInformationService oemInformationService,
        IZbusService zbusService,
        ILogger<SystemNumberProvider> logger)
    {
        _oemInformationService = oemInformationService;
        _zbusService = zbusService;
        _logger = logger ?? NullLogger<SystemNumberProvider>.Instance;
    }

    /// <summary>
    /// Returns the system number of the device.
    /// </summary>
    public string? Value
    {
        get
        {
            var systemNumber = _oemInformationService.SystemNumber ?? GetSystemNumberFromZbus();

            _logger.LogDebug("{Provider} return system number {SystemNumber}", nameof(SystemNumberProvider), systemNumber);

            return systemNumber;
        }
    }

    /// <summary>
    /// Returns the system number by querying the ZBUS.
    /// </summary>
    /// <returns>The system number.</returns>
    private string? GetSystemNumberFromZbus()
    {
        try
        {
            return _zbusService.GetSystemNumber();
        }
        catch (Exception exception) when(exception is LicenseAccessException or InvalidHardwareException)
        {
            _logger.LogError(exception, "Error while reading system number from ZBUS");
            return null;
        }
    }
}
