// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

namespace DotNetWrappers.Microsoft.Win32.Adapters;

[SupportedOSPlatform("windows")]
public class RegistryKeyGlobals : IRegistryKeyGlobals
{
    public IRegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view)
        => new RegistryKeyAdapter(global::Microsoft.Win32.RegistryKey.OpenBaseKey(
            (global::Microsoft.Win32.RegistryHive)hKey, (global::Microsoft.Win32.RegistryView)view));
}
