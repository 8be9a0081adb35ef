// Stand-in of the Windows host, for machines without Windows: one key of the in-memory registry
// built from the host data file. Names of subkeys and values are case-insensitive, as in Windows.
using RegistryValueKind = DotNetWrappers.Microsoft.Win32.RegistryValueKind;

namespace WindowsHost;

internal sealed class HostRegistryNode
{
    public HostRegistryNode(string name)
    {
        Name = name;
    }

    /// <summary>
    /// The full path of the key, e.g. HKEY_LOCAL_MACHINE\SOFTWARE.
    /// </summary>
    public string Name { get; }

    public Dictionary<string, HostRegistryNode> SubKeys { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The values by name; "" is the key's default value.
    /// </summary>
    public Dictionary<string, (object Data, RegistryValueKind Kind)> Values { get; } = new(StringComparer.OrdinalIgnoreCase);

    public HostRegistryNode GetOrAddSubKey(string name)
    {
        if (!SubKeys.TryGetValue(name, out var subKey))
        {
            subKey = new HostRegistryNode($@"{Name}\{name}");
            SubKeys[name] = subKey;
        }

        return subKey;
    }
}
