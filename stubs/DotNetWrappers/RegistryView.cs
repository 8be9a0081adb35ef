// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
namespace DotNetWrappers.Microsoft.Win32;

public enum RegistryView
{
    Default = 0,
    Registry64 = 256,
    Registry32 = 512,
}
