// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
namespace DotNetWrappers.Microsoft.Win32;

[Flags]
public enum RegistryValueOptions
{
    None = 0,
    DoNotExpandEnvironmentNames = 1,
}
