// Stand-in for the DotNetWrappers registry wrapper, which no package registry here serves:
// a thin pass-through to Microsoft.Win32.Registry (Windows only) with only the members this solution calls.
using System.Runtime.Versioning;

namespace DotNetWrappers.Microsoft.Win32.Adapters;

[SupportedOSPlatform("windows")]
public class RegistryKeyAdapter : IRegistryKey
{
    private readonly global::Microsoft.Win32.RegistryKey _registryKey;

    public RegistryKeyAdapter(global::Microsoft.Win32.RegistryKey registryKey)
    {
        _registryKey = registryKey;
    }

    public string Name => _registryKey.Name;

    public string[] GetValueNames() => _registryKey.GetValueNames();

    public string[] GetSubKeyNames() => _registryKey.GetSubKeyNames();

    public object? GetValue(string? name) => _registryKey.GetValue(name);

    public object? GetValue(string? name, object? defaultValue, RegistryValueOptions options)
        => _registryKey.GetValue(name, defaultValue, (global::Microsoft.Win32.RegistryValueOptions)options);

    public RegistryValueKind GetValueKind(string? name) => (RegistryValueKind)_registryKey.GetValueKind(name);

    public IRegistryKey? OpenSubKey(string name, bool writable)
    {
        var subKey = _registryKey.OpenSubKey(name, writable);
        return subKey is null ? null : new RegistryKeyAdapter(subKey);
    }

    public void SetValue(string? name, object value, RegistryValueKind valueKind)
        => _registryKey.SetValue(name, value, (global::Microsoft.Win32.RegistryValueKind)valueKind);

    public void Dispose() => _registryKey.Dispose();
}
