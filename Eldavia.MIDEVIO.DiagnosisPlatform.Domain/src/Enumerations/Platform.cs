/*
 * Identifies the target platform; zero is the default, meaning undetermined.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations
{
    public enum Platform
    {
        Unknown = 0,
        DiagnosisPad1 = 1,
        DiagnosisPad2 = 2,
        DiagnosisPad3 = 3,
        OpenShell = 4
    }
}
