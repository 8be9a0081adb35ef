/*
 * Result codes of a licence check. Ok (0) means success, and every other value names one reason
 * the check failed.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Enumerations;

// ReSharper disable InconsistentNaming
public enum StartkeyReturnCode
{
    Ok = 0,
    InvalidPosition = 2,
    InvalidParameters = 3,
    InvalidLicense = 4,
    InvalidId = 5,
    Expired = 6,
    NotActive = 7,
    InvalidDate = 8,
    NotFound = 9,
    NoDate = 10,
    NoIdKnown = 11,
    VersionUnknown = 12,
    NewerLicenseAlreadyAvailable = 13
}
