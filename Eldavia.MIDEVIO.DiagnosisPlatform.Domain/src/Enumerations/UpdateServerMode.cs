/*
 * Selects how the update server operates; zero is the unset default.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum UpdateServerMode
    {
        Unknown = 0,
        Deactived = 1,
        RetailDataStorage = 2,
        Light = 3,
        LightUsb = 4
    }
}
