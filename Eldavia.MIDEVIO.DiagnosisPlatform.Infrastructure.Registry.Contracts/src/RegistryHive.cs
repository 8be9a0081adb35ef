namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

/// <summary>
/// The top-level keys of the registry, with the numbers of Microsoft.Win32.RegistryHive.
/// </summary>
public enum RegistryHive
{
    Unknown = 0,
    ClassesRoot = -2147483648,
    CurrentUser = -2147483647,
    LocalMachine = -2147483646,
    Users = -2147483645,
    PerformanceData = -2147483644,
    CurrentConfig = -2147483643,
}
