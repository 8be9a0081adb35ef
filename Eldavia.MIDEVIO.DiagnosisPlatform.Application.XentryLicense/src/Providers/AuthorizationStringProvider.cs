/*
 * Gets the authorization string of the license for the current application id. The id comes from
 * the injected id provider first; a null id ends the lookup with null before the start key service
 * is asked for the license. An invalid license error is logged as a warning and yields null, while
 * any other exception propagates.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public class AuthorizationStringProvider(
    IStartkeyService startKeyService,
    IApplicationIdProvider applicationIdProvider,
    ILogger<AuthorizationStringProvider> logger)
    : IAuthorizationStringProvider
{
    private readonly ILogger<AuthorizationStringProvider> _logger =
        logger ?? NullLogger<AuthorizationStringProvider>.Instance;

    private readonly IApplicationIdProvider _applicationIdProvider = applicationIdProvider;

    public string Value
    {
        get
        {
            var result = GetAuthorizationString();

            _logger.LogDebug("{Provider} returns authorization string.",
                nameof(AuthorizationStringProvider));

            return result;
        }
    }

    private string GetAuthorizationString()
    {
        var applicationId = _applicationIdProvider.Value;

        if (applicationId == null)
        {
            _logger.LogTrace("Unable to get XentryLicense information. AppId is null.");

            return null;
        }

        try
        {
            // applicationId is known to be non-null here, so .Value cannot throw; the whole
            // license is read only to take its AuthorizationString field.
            var authorizationString = startKeyService.ReadLicense(applicationId.Value).AuthorizationString;

            _logger.LogTrace("Received authorization string from HPSK.");

            return authorizationString;
        }
        catch (InvalidLicenseException e)
        {
            _logger.LogWarning(e, "Error while getting ApplicationId from HPSK.");

            return null;
        }
    }
}
