/*
 * Triggers a download and save of the start key through the ZBUS service and wraps the returned
 * response code in an update model. Update only forwards to the private method. A ZBUS
 * configuration error is logged as a warning and turns into a null model, so callers must handle
 * null. Any other exception from the service propagates.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Updaters;

public class XentryLicenseUpdater(
    IZbusService zbusService,
    ILogger<XentryLicenseUpdater> logger) : IXentryLicenseUpdater
{
    private readonly ILogger<XentryLicenseUpdater> _logger =
        logger ?? NullLogger<XentryLicenseUpdater>.Instance;

    public XentryLicenseUpdateModel Update()
    {
        return UpdateXentryLicenseOverZbus();
    }

    private XentryLicenseUpdateModel UpdateXentryLicenseOverZbus()
    {
        try
        {
            var result = zbusService.DownloadAndSaveStartKey();

            _logger.LogDebug("Resolved update response code '{XentryLicenseUpdateResposeCode}'.", result);

            // The model carries only the response code; no other field is set here.
            var updateResponse = new XentryLicenseUpdateModel
            {
                XentryLicenseUpdateResponseCode = result
            };

            return updateResponse;
        }
        catch (ZbusConfigurationException e)
        {
            _logger.LogWarning(e, "Invalid ZBUS configuration.");

            return null;
        }
    }
}
