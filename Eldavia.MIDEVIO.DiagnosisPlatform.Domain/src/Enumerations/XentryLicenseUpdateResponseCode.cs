/*
 * Response codes for a license key update, grouped into numeric bands by kind.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum XentryLicenseUpdateResponseCode
    {
        /// <summary>
        /// Zero is a success here, so a default value reads as CurrentKeyOk.
        /// </summary>
        CurrentKeyOk = 0,
        KeyUpdateSuccessfully = 1,
        NoKeyOnServer = 2,
        KeyDeletedSuccessfully = 3,
        /// <summary>
        /// The 100 band covers offline, server and response failures.
        /// </summary>
        SystemIsOffline = 100,
        ServerNotAvailableType1 = 101,
        ServerNotAvailableType2 = 102,
        ServerResponseNotValid = 103,
        ResponseDecodingError = 104,
        ResponseDatabaseError = 105,
        ResponseIpBlocked = 106,
        ResponseInvalidInput = 107,
        ResponseXmlParsingError = 108,
        ResponseConnectionError = 109,
        ResponseSystemError = 110,
        ServerNotAvailableButMsNcsi = 111,
        /// <summary>
        /// The 200 band covers local id, save and delete failures.
        /// </summary>
        NoValidAppId = 200,
        KeyNotSaved = 201,
        KeyNotDeleted = 202,
        NoValidHwdId = 203,
        UnknownState = 500
    }
}
