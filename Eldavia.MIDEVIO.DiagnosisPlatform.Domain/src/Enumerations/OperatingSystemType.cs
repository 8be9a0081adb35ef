/*
 * Identifies the Windows release; zero is the default when unrecognized.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum OperatingSystemType
    {
        Unkown = 0,
        Windows_8 = 1,
        Windows_8_1 = 2,
        Windows_10 = 3,
        Windows_11 = 4
    }
}
