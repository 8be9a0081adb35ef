// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
namespace DotNetWrappers.Microsoft.Win32;

public enum RegistryValueKind
{
    None = -1,
    Unknown = 0,
    String = 1,
    ExpandString = 2,
    Binary = 3,
    DWord = 4,
    MultiString = 7,
    QWord = 11,
}
