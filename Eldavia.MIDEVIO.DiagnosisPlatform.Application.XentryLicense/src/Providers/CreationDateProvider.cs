/*
 * Reports the creation date stored in the license for the current application id. It returns null
 * when no id is available or when the license read fails with an invalid license error. Each read
 * of Value asks the id provider and then the start key service, in that order, because the id is
 * the key passed to ReadLicense. Other exceptions are not caught.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public class CreationDateProvider(
    IStartkeyService startKeyService,
    IApplicationIdProvider applicationIdProvider,
    ILogger<CreationDateProvider> logger)
    : ICreationDateProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider = applicationIdProvider;

    private readonly ILogger<CreationDateProvider> _logger = logger ?? NullLogger<CreationDateProvider>.Instance;

    public DateTime? Value
    {
        get
        {
            var result = GetCreationDate();

            _logger.LogDebug("{Provider} return creation date '{CreationDate}'.", nameof(CreationDateProvider), result);

            return result;
        }
    }

    private DateTime? GetCreationDate()
    {
        // A null id means there is no license to look up, so null is returned without calling the
        // start key service.
        var applicationId = _applicationIdProvider.Value;

        if (applicationId == null)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");

            return null;
        }

        try
        {
            var creationDate = startKeyService
                .ReadLicense(applicationId.Value)
                .CreationDate;

            _logger.LogTrace("Received creation date '{CreationDate}' from HPSK.", creationDate);

            return creationDate;
        }
        catch (InvalidLicenseException e)
        {
            _logger.LogWarning(e, "Error while getting ApplicationId from HPSK.");

            return null;
        }
    }
}
