/*
 * Names the installer kind; zero marks an undetermined technology.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum InstallationTechnology
    {
        Unknown = 0,
        MicrosoftInstaller = 1,
        CustomInstaller = 2
    }
}
