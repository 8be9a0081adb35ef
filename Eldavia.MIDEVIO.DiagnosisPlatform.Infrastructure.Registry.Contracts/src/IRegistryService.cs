namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

/// <summary>
/// Reads and writes the registry by paths such as <c>HKEY_LOCAL_MACHINE\SOFTWARE\Key:ValueName</c>.
/// </summary>
public interface IRegistryService
{
    /// <summary>
    /// Gets the default value of the key at the path, or default when the key is missing.
    /// </summary>
    T? GetDefaultValueFromRegistryKey<T>(string registryPath);

    /// <summary>
    /// Gets the value given as <c>key path:value name</c>, or default when it can't be read.
    /// </summary>
    T? GetValueFromRegistryKey<T>(string registryValue);

    /// <summary>
    /// Opens the key at the path, or returns null when it is missing.
    /// </summary>
    IRegistryKey? Open(string registryPath, bool writeable);

    void SetRegistryValue(IRegistryKey key, string valueName, object value, RegistryValueKind registryValueKind);

    void SetRegistryValue(IRegistryKey key, string valueName, object value);
}
