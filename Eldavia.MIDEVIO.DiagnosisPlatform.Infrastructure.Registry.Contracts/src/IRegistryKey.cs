namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

/// <summary>
/// An opened registry key.
/// </summary>
public interface IRegistryKey : IDisposable
{
    bool ExistsRegistryValue(string valueName);

    T? GetDefaultRegistryValue<T>();

    IReadOnlyCollection<string> GetRegistrySubKeyNames();

    T? GetRegistryValue<T>(string valueName, bool expandEnvironmentNames = true);

    IReadOnlyCollection<string> GetRegistryValueNames();

    IRegistryKey? OpenSubKey(string keyName, bool writable = false);

    void SetRegistryValue(string valueName, object value, RegistryValueKind registryValueKind);
}
