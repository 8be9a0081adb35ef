/*
 * Works out a start key status for the current application id by checking the stored license
 * string with the start key service. Value calls GetStartKeyStatus and logs its result. That
 * method reads the license without checking it, strips its format through RemoveFormat, passes the
 * result to CheckLicense and maps the return code to a status. Failures never produce null: a
 * missing id and some exceptions become Unknown, and an invalid license becomes NotExist.
 */
using System;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provider implementation for getting the XentryLicense start key status
/// </summary>
public class StartKeyStatusProvider : IStartKeyStatusProvider
{
    private readonly IApplicationIdProvider _applicationIdProvider;
    private readonly ILogger<StartKeyStatusProvider> _logger;
    private readonly IStartkeyService _startKeyService;

    /// <summary>
    /// Initializes a new instance of the <see cref="StartKeyStatusProvider"/> class.
    /// </summary>
    /// <param name="startKeyService">Startkey service to provide startkey information.</param>
    /// <param name="applicationIdProvider">Provider to get the current xentry application id.</param>
    /// <param name="logger">Logger instance</param>
    public StartKeyStatusProvider(IStartkeyService startKeyService,
        IApplicationIdProvider applicationIdProvider,
        ILogger<StartKeyStatusProvider> logger)
    {
        _startKeyService = startKeyService;
        _applicationIdProvider = applicationIdProvider;
        // A null logger falls back to the no-op logger.
        _logger = logger ?? NullLogger<StartKeyStatusProvider>.Instance;
    }

    /// <inheritdoc />
    public StartKeyStatus Value
    {
        get
        {
            var startKeyStatus = GetStartKeyStatus();
            _logger.LogDebug("{Provider} returns startkey status {StartKeyStatus}", nameof(StartKeyStatusProvider), startKeyStatus);
            return startKeyStatus;
        }
    }

    private StartKeyStatus GetStartKeyStatus()
    {
        try
        {
            // The id read sits inside the try, so the exception types caught below are mapped even
            // when the id provider throws them.
            var xentryAppIdValue = _applicationIdProvider.Value;
            if (xentryAppIdValue == null)
            {
                // A missing id returns Unknown without contacting the start key service and
                // without a log entry from this method.
                return StartKeyStatus.Unknown;
            }

            // The order is fixed: the license string is read and unformatted first, because
            // CheckLicense takes that string rather than the id.
            var licenseString = GetXentryLicenseString(xentryAppIdValue.Value);
            var startKeyReturnCode = _startKeyService.CheckLicense(licenseString);
            return MapStartKeyReturnCodeToStartKeyStatus(startKeyReturnCode);
        }
        catch (InvalidLicenseException exception)
        {
            // An InvalidLicenseException from any of the calls is reported as NotExist.
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return StartKeyStatus.NotExist;
        }
        catch (Exception exception) when (exception is LicenseAccessException or InvalidHardwareException)
        {
            // LicenseAccessException and InvalidHardwareException become Unknown; every other
            // exception type propagates to the caller.
            _logger.LogWarning(exception, "Error while getting ApplicationId from HPSK.");
            return StartKeyStatus.Unknown;
        }
    }

    private string GetXentryLicenseString(int xentryAppId)
    {
        var license = _startKeyService.ReadLicenseWithoutCheck(xentryAppId);
        return _startKeyService.RemoveFormat(license.LicenseString);
    }

    private StartKeyStatus MapStartKeyReturnCodeToStartKeyStatus(StartkeyReturnCode startKeyReturnCode)
    {
        // Several return codes collapse onto one status. InvalidId and NoIdKnown give InvalidId;
        // NotActive, InvalidDate and NoDate give InvalidDate; any code not listed gives Unknown.
        var status = startKeyReturnCode switch
        {
            StartkeyReturnCode.Ok => StartKeyStatus.Ok,
            StartkeyReturnCode.NotFound => StartKeyStatus.NotExist,
            StartkeyReturnCode.InvalidId => StartKeyStatus.InvalidId,
            StartkeyReturnCode.NoIdKnown => StartKeyStatus.InvalidId,
            StartkeyReturnCode.Expired => StartKeyStatus.Expired,
            StartkeyReturnCode.NotActive => StartKeyStatus.InvalidDate,
            StartkeyReturnCode.InvalidDate => StartKeyStatus.InvalidDate,
            StartkeyReturnCode.NoDate => StartKeyStatus.InvalidDate,

            _ => StartKeyStatus.Unknown
        };

        _logger.LogTrace("Resolved startkey {StartKeyReturnCode} as {Status}.", startKeyReturnCode, status);
        return status;
    }
}
