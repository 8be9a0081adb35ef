/*
 * Works out a freeze date from the license start date, but only when the system has an application
 * id and updates are reported as not allowed. Checks run in order: the id, the update flag, then
 * the license read, format removal and start date extraction through the start key service. No
 * license is read when an earlier check already rules out a freeze date. License, hardware,
 * invalid license and index errors become null, and every early exit also returns null.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

public class FreezeDateProvider(
    IStartkeyService startKeyService,
    IApplicationIdProvider applicationIdProvider,
    IReleaseUpdateAllowedProvider releaseUpdateAllowedProvider,
    ILogger<FreezeDateProvider> logger)
    : IFreezeDateProvider
{
    private readonly IReleaseUpdateAllowedProvider _releaseUpdateAllowedProvider = releaseUpdateAllowedProvider;

    private readonly IApplicationIdProvider _applicationIdProvider = applicationIdProvider;

    private readonly ILogger<FreezeDateProvider> _logger =
        logger ?? NullLogger<FreezeDateProvider>.Instance;

    private readonly IStartkeyService _startKeyService = startKeyService;

    public DateTime? Value
    {
        get
        {
            var result = GetFreezeDate();

            _logger.LogDebug("{Provider} returns freeze date '{FreezeDate}'.", nameof(FreezeDateProvider), result);

            return result;
        }
    }

    private DateTime? GetFreezeDate()
    {
        try
        {
            var applicationId = _applicationIdProvider.Value;
            if (applicationId == null)
            {
                _logger.LogTrace("No ApplicationIdXentry found. System has no freeze date.");
                return default;
            }

            bool? isUpdateAllowed = _releaseUpdateAllowedProvider.Value;
            // A null flag counts as allowed, so only an explicit false goes on to read the
            // license.
            if (isUpdateAllowed ?? true)
            {
                _logger.LogTrace("Updates are allowed. System has no freeze date.");
                return default;
            }

            var xentryLicense = _startKeyService.ReadLicense(applicationId.Value);
            var licenseString = _startKeyService.RemoveFormat(xentryLicense.LicenseString);
            var licenseDateString = _startKeyService.GetLicenseStartDate(licenseString);

            // The start date must be exactly eight characters: four year digits, two month digits
            // and two day digits. A null or any other length means no freeze date.
            if (licenseDateString == null || licenseDateString.Length != 8)
            {
                _logger.LogTrace("Invalid license string. System has no freeze date.");
                return default;
            }

            var freezeDate = ConvertXentryLicenseStringToDate(licenseDateString);

            _logger.LogTrace("Obtained FreezeDate value '{FreezeDate}'.", freezeDate);


            return freezeDate;
        }
        catch (Exception e) when (e is LicenseAccessException or InvalidHardwareException or InvalidLicenseException
                                      or IndexOutOfRangeException)
        {
            _logger.LogWarning(e, "Error while getting ApplicationId from HPSK.");

            return null;
        }
    }

    /// <summary>
    /// Cuts the string at offsets 0, 4 and 6. Non-digit text makes int.Parse throw FormatException,
    /// and an impossible month or day makes the DateTime constructor throw
    /// ArgumentOutOfRangeException. Neither is in the catch filter above, so both reach the caller.
    /// </summary>
    private DateTime ConvertXentryLicenseStringToDate(string licenseDateString)
    {
        var year = int.Parse(licenseDateString.Substring(0, 4));
        var month = int.Parse(licenseDateString.Substring(4, 2));
        var day = int.Parse(licenseDateString.Substring(6, 2));

        return new DateTime(year, month, day);
    }
}
