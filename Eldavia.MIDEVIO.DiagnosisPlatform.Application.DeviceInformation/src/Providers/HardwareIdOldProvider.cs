using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class HardwareIdOldProvider : IHardwareIdOldProvider
{
    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<HardwareIdOldProvider> _logger;

    /// <summary>
    /// The startkey service.
    /// </summary>
    private readonly IStartkeyService _startkeyService;

    /// <summary>
    /// The xentry license provider.
    /// </summary>
    private readonly IXentryLicenseProvider _xentryLicenseProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="HardwareIdOldProvider"/> class.
    /// </summary>
    /// <param name="startkeyService">The startkey service.</param>
    /// <param name="xentryLicenseProvider">The xentry license provider.</param>
    /// <param name="logger">The logger.</param>
    public HardwareIdOldProvider(
        IStartkeyService startkeyService,
        IXentryLicenseProvider xentryLicenseProvider,
        ILogger<HardwareIdOldProvider> logger)
    {
        _startkeyService = startkeyService;
        _xentryLicenseProvider = xentryLicenseProvider;
        _logger = logger ?? NullLogger<HardwareIdOldProvider>.Instance;
    }

    /// <summary>
    /// Returns the value of hardware id old.
    /// </summary>
    public string? Value
    {
        get
        {
            var hardwareIdOld = GetHardwareIdOldFromHpsk();

            _logger.LogDebug("{Provider} return hardware id old {HardwareId}", nameof(HardwareIdOldProvider), hardwareIdOld);

            return hardwareIdOld;
        }
    }

    /// <summary>
    /// Returns the hardwareIdOld by querying the HPSK.
    /// </summary>
    /// <returns>Returns the hardwareIdOld.</returns>
    private string? GetHardwareIdOldFromHpsk()
    {
        try
        {
            var appId = _xentryLicenseProvider.Value.Properties?.AppId;
            return appId == null ? null : _startkeyService.GetOldHardwareId((int)appId);
        }
        catch (Exception exception) when(exception is LicenseAccessException or InvalidHardwareException)
        {
            _logger.LogError(exception, "Error while reading xentry old hardware id from HPSK");
            return null;
        }
    }
}
