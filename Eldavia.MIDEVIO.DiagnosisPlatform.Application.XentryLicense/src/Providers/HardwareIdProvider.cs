/*
 * Returns the hardware id recorded in the license of the current application id. GetHardwareId is
 * public, so it can be called directly, which skips the debug log that Value writes. Both paths
 * ask the id provider first and return null when it has no id. An invalid license error is logged
 * and gives null; other exceptions propagate.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public class HardwareIdProvider(
    IStartkeyService startKeyService,
    IApplicationIdProvider applicationIdProvider,
    ILogger<HardwareIdProvider> logger)
    : IHardwareIdProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider = applicationIdProvider;

    private readonly ILogger<HardwareIdProvider> _logger = logger ?? NullLogger<HardwareIdProvider>.Instance;

    public string Value
    {
        get
        {
            var result = GetHardwareId();

            _logger.LogDebug("{Provider} returns hardware id '{HardwareId}'.",
                nameof(HardwareIdProvider), result);

            return result;
        }
    }

    public string GetHardwareId()
    {
        var applicationId = _applicationIdProvider.Value;

        if (applicationId == null)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");

            return null;
        }

        try
        {
            // The whole license response is read for its HardwareId field alone, and that field is
            // returned as it comes.
            var hardwareId = startKeyService.ReadLicense(applicationId.Value)
                .HardwareId;

            _logger.LogTrace("Received hardware id '{HardwareId}' from HPSK.", hardwareId);

            return hardwareId;
        }
        catch (InvalidLicenseException e)
        {
            _logger.LogWarning(e, "Error while getting ApplicationId from HPSK.");

            return null;
        }
    }
}
