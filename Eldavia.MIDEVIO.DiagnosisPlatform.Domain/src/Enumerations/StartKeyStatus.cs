/*
 * Outcome of a start key check; zero is the unset default.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum StartKeyStatus
    {
        Unknown = 0,
        Ok = 1,
        NotExist = 2,
        InvalidId = 3,
        Expired = 4,
        InvalidDate = 5
    }
}
