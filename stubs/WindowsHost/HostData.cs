// Stand-in of the Windows host, for machines without Windows: the host data file, read once.
// Format (JSON):
//   "machineName": the host's name; "osVersion": its Windows version, e.g. "10.0.19044.0";
//   "activeSessionSid": the string SID of the user of the active console session;
//   "registry": { "<full key path, e.g. HKEY_LOCAL_MACHINE\\SOFTWARE\\Key>": { "<value name>": value } }
//     a string is REG_SZ, a number REG_DWORD (REG_QWORD beyond 32 bits), an array of bytes REG_BINARY,
//     the name "" the key's default value; keys between the hive and a listed key exist implicitly;
//   "wmi": { "<WMI class>": [ { "<property>": value } ] }, one object per instance; strings, numbers,
//     booleans, null and arrays (an array of strings is a string[]).
// Other top-level properties (e.g. "_comment") are ignored.
using System.Text.Json;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using RegistryValueKind = DotNetWrappers.Microsoft.Win32.RegistryValueKind;

namespace WindowsHost;

internal sealed class HostData
{
    private static readonly IReadOnlyDictionary<string, RegistryHive> HiveNames =
        new Dictionary<string, RegistryHive>(StringComparer.OrdinalIgnoreCase)
        {
            ["HKEY_CLASSES_ROOT"] = RegistryHive.ClassesRoot,
            ["HKEY_CURRENT_USER"] = RegistryHive.CurrentUser,
            ["HKEY_LOCAL_MACHINE"] = RegistryHive.LocalMachine,
            ["HKEY_USERS"] = RegistryHive.Users,
            ["HKEY_PERFORMANCE_DATA"] = RegistryHive.PerformanceData,
            ["HKEY_CURRENT_CONFIG"] = RegistryHive.CurrentConfig,
        };

    private readonly Dictionary<RegistryHive, HostRegistryNode> _hives = new();
    private readonly Dictionary<string, List<Dictionary<string, object?>>> _wmiClasses = new(StringComparer.OrdinalIgnoreCase);

    private HostData()
    {
        foreach (var hive in HiveNames)
        {
            _hives[hive.Value] = new HostRegistryNode(hive.Key);
        }
    }

    /// <summary>
    /// Guards the registry tree, which stand-in keys read and write.
    /// </summary>
    public object SyncRoot { get; } = new();

    public string? ActiveSessionSid { get; private set; }

    public string? MachineName { get; private set; }

    public Version? OsVersion { get; private set; }

    /// <summary>
    /// Reads the host data file; a relative path that does not exist from the working directory is
    /// taken from the application's directory.
    /// </summary>
    public static HostData Load(string path)
    {
        if (!Path.IsPathRooted(path) && !File.Exists(path))
        {
            path = Path.Combine(AppContext.BaseDirectory, path);
        }

        using var document = JsonDocument.Parse(File.ReadAllText(path),
            new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
        var root = document.RootElement;
        var hostData = new HostData();

        string? GetString(string name)
            => root.TryGetProperty(name, out var property) && property.ValueKind == JsonValueKind.String ? property.GetString() : null;

        hostData.ActiveSessionSid = GetString("activeSessionSid");
        hostData.MachineName = GetString("machineName");
        hostData.OsVersion = GetString("osVersion") is { } osVersion ? Version.Parse(osVersion) : null;

        if (root.TryGetProperty("registry", out var registry))
        {
            foreach (var key in registry.EnumerateObject())
            {
                var node = hostData.CreateKey(key.Name);
                foreach (var value in key.Value.EnumerateObject())
                {
                    node.Values[value.Name] = ToRegistryValue(key.Name, value);
                }
            }
        }

        if (root.TryGetProperty("wmi", out var wmi))
        {
            foreach (var wmiClass in wmi.EnumerateObject())
            {
                hostData._wmiClasses[wmiClass.Name] = wmiClass.Value.EnumerateArray()
                    .Select(instance => instance.EnumerateObject()
                        .ToDictionary(p => p.Name, p => ToWmiValue(p.Value), StringComparer.OrdinalIgnoreCase))
                    .ToList();
            }
        }

        return hostData;
    }

    public HostRegistryNode GetHive(RegistryHive hive)
        => _hives.TryGetValue(hive, out var node)
            ? node
            : throw new ArgumentException($"Registry HKEY {hive} was out of range.", nameof(hive));

    /// <summary>
    /// The instances of the WMI class, each a copy of its properties; none for an unknown class.
    /// </summary>
    public IReadOnlyList<IReadOnlyDictionary<string, object?>> GetWmiInstances(string wmiClass)
        => _wmiClasses.TryGetValue(wmiClass, out var instances)
            ? instances.Select(i => new Dictionary<string, object?>(i.Select(p => KeyValuePair.Create(p.Key, Copy(p.Value))), StringComparer.OrdinalIgnoreCase)).ToList()
            : [];

    /// <summary>
    /// Arrays are handed out as copies, as the real registry and WMI hand out new arrays.
    /// </summary>
    public static object? Copy(object? value) => value is Array array ? array.Clone() : value;

    private HostRegistryNode CreateKey(string path)
    {
        var parts = path.Split('\\', StringSplitOptions.RemoveEmptyEntries);

        if (parts.Length == 0 || !HiveNames.TryGetValue(parts[0], out var hive))
        {
            throw new InvalidDataException($"The registry key '{path}' of the host data does not start with a hive.");
        }

        var node = _hives[hive];
        foreach (var part in parts.Skip(1))
        {
            node = node.GetOrAddSubKey(part);
        }

        return node;
    }

    private static (object Data, RegistryValueKind Kind) ToRegistryValue(string key, JsonProperty value)
    {
        switch (value.Value.ValueKind)
        {
            case JsonValueKind.String:
                return (value.Value.GetString()!, RegistryValueKind.String);
            case JsonValueKind.Number when value.Value.TryGetInt32(out var dword):
                return (dword, RegistryValueKind.DWord);
            case JsonValueKind.Number when value.Value.TryGetUInt32(out var udword):
                return (unchecked((int)udword), RegistryValueKind.DWord);
            case JsonValueKind.Number when value.Value.TryGetInt64(out var qword):
                return (qword, RegistryValueKind.QWord);
            case JsonValueKind.Array when value.Value.EnumerateArray().All(b => b.ValueKind == JsonValueKind.Number && b.TryGetByte(out _)):
                return (value.Value.EnumerateArray().Select(b => b.GetByte()).ToArray(), RegistryValueKind.Binary);
            default:
                throw new InvalidDataException(
                    $"The registry value '{value.Name}' of key '{key}' in the host data is no string, 32/64-bit number or array of bytes.");
        }
    }

    private static object? ToWmiValue(JsonElement value)
    {
        switch (value.ValueKind)
        {
            case JsonValueKind.String:
                return value.GetString();
            case JsonValueKind.Number:
                return value.TryGetInt32(out var i) ? i : value.TryGetInt64(out var l) ? l : value.GetDouble();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return value.GetBoolean();
            case JsonValueKind.Array:
                var items = value.EnumerateArray().ToList();
                return items.All(x => x.ValueKind == JsonValueKind.String)
                    ? items.Select(x => x.GetString()!).ToArray()
                    : items.Select(ToWmiValue).ToArray();
            case JsonValueKind.Null:
                return null;
            default:
                throw new InvalidDataException($"The WMI value '{value}' in the host data is not supported.");
        }
    }
}
