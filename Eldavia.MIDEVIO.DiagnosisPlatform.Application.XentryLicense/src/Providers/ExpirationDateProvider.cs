/*
 * Returns the license expiration date for the current application id, with null standing for
 * either a missing id or an invalid license. The id provider is asked before the start key
 * service. The response of ReadLicense is kept in a local, and only its ExpirationDate is used.
 * Exceptions other than InvalidLicenseException reach the caller.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public class ExpirationDateProvider(
    IStartkeyService startKeyService,
    IApplicationIdProvider applicationIdProvider,
    ILogger<ExpirationDateProvider> logger)
    : IExpirationDateProvider
{
    private readonly ILogger<ExpirationDateProvider> _logger =
        logger ?? NullLogger<ExpirationDateProvider>.Instance;

    private readonly IApplicationIdProvider _applicationIdProvider = applicationIdProvider;

    /// <summary>
    /// This is nullable because both failure paths below return null rather than throwing; the
    /// debug log records the result either way.
    /// </summary>
    public DateTime? Value
    {
        get
        {
            var result = GetExpirationDate();

            _logger.LogDebug("{Provider} return expiration date '{ExpirationDate}'.", nameof(ExpirationDateProvider),
                result);

            return result;
        }
    }

    private DateTime? GetExpirationDate()
    {
        var appId = _applicationIdProvider.Value;

        if (appId == null)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");

            return null;
        }

        try
        {
            var licenseResponse = startKeyService
                .ReadLicense(appId.Value);

            var expirationDate = licenseResponse.ExpirationDate;

            _logger.LogTrace("Received expiration date '{ExpirationDate}' from HPSK.", expirationDate);

            return expirationDate;
        }
        catch (InvalidLicenseException e)
        {
            _logger.LogWarning(e, "Error while getting ApplicationId from HPSK.");

            return null;
        }
    }
}
