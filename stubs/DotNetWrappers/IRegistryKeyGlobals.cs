// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

namespace DotNetWrappers.Microsoft.Win32;

public interface IRegistryKeyGlobals
{
    IRegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view);
}
