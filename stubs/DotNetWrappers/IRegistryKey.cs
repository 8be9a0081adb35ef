// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
namespace DotNetWrappers.Microsoft.Win32;

public interface IRegistryKey : IDisposable
{
    string Name { get; }

    string[] GetValueNames();

    string[] GetSubKeyNames();

    object? GetValue(string? name);

    object? GetValue(string? name, object? defaultValue, RegistryValueOptions options);

    RegistryValueKind GetValueKind(string? name);

    IRegistryKey? OpenSubKey(string name, bool writable);

    void SetValue(string? name, object value, RegistryValueKind valueKind);
}
