/*
 * Reads the application id from the start key service on every read of Value and logs it at debug
 * level. License access and invalid hardware errors are logged as warnings and turned into null,
 * so callers must treat null as "no id"; any other exception from the service passes through to
 * the caller.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public class ApplicationIdProvider(IStartkeyService startKeyService, ILogger<ApplicationIdProvider> logger)
    : IApplicationIdProvider
{
    /// <summary>
    /// Falls back to a no-op logger when none is injected, so the logging calls below never need a
    /// null check.
    /// </summary>
    private readonly ILogger<ApplicationIdProvider> _logger = logger ?? NullLogger<ApplicationIdProvider>.Instance;

    public int? Value
    {
        get
        {
            var result = GetApplicationIdXentryFromHpsk();
            _logger.LogDebug("{Provider} returns application id '{ApplicationIdXentry}'.",
                nameof(ApplicationIdProvider), result);

            return result;
        }
    }

    private int? GetApplicationIdXentryFromHpsk()
    {
        try
        {
            var applicationId = startKeyService.GetInDiaAppId();

            _logger.LogTrace("Received application id '{AppId}' from HPSK.", applicationId);

            return applicationId;
        }
        catch (Exception e) when (e is LicenseAccessException or InvalidHardwareException)
        {
            _logger.LogWarning(e, "Error while getting ApplicationId from HPSK.");

            return null;
        }
    }
}
