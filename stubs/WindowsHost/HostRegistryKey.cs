// Stand-in of the Windows host, for machines without Windows: an opened key of the in-memory
// registry, behind DotNetWrappers' IRegistryKey as Microsoft.Win32.RegistryKey behaves: missing
// values give the default, writing needs a key opened writable, a disposed key can't be used.
// Writes stay in memory; the host data file is never changed.
using System.Globalization;
using DotNetWrappers.Microsoft.Win32;

namespace WindowsHost;

internal sealed class HostRegistryKey : IRegistryKey
{
    private readonly HostData _hostData;
    private readonly HostRegistryNode _node;
    private readonly bool _writable;
    private bool _disposed;

    public HostRegistryKey(HostData hostData, HostRegistryNode node, bool writable)
    {
        _hostData = hostData;
        _node = node;
        _writable = writable;
    }

    public string Name => _node.Name;

    public string[] GetValueNames()
    {
        lock (_hostData.SyncRoot)
        {
            ThrowIfDisposed();
            return _node.Values.Keys.ToArray();
        }
    }

    public string[] GetSubKeyNames()
    {
        lock (_hostData.SyncRoot)
        {
            ThrowIfDisposed();
            return _node.SubKeys.Keys.ToArray();
        }
    }

    public object? GetValue(string? name) => GetValue(name, null, RegistryValueOptions.None);

    public object? GetValue(string? name, object? defaultValue, RegistryValueOptions options)
    {
        lock (_hostData.SyncRoot)
        {
            ThrowIfDisposed();

            if (!_node.Values.TryGetValue(name ?? string.Empty, out var value))
            {
                return defaultValue;
            }

            return value.Kind == RegistryValueKind.ExpandString && !options.HasFlag(RegistryValueOptions.DoNotExpandEnvironmentNames)
                ? Environment.ExpandEnvironmentVariables((string)value.Data)
                : HostData.Copy(value.Data);
        }
    }

    public RegistryValueKind GetValueKind(string? name)
    {
        lock (_hostData.SyncRoot)
        {
            ThrowIfDisposed();

            return _node.Values.TryGetValue(name ?? string.Empty, out var value)
                ? value.Kind
                : throw new IOException("The specified registry key value does not exist.");
        }
    }

    public IRegistryKey? OpenSubKey(string name, bool writable)
    {
        ArgumentNullException.ThrowIfNull(name);

        lock (_hostData.SyncRoot)
        {
            ThrowIfDisposed();

            var node = _node;
            foreach (var part in name.Split('\\', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!node.SubKeys.TryGetValue(part, out node))
                {
                    return null;
                }
            }

            return new HostRegistryKey(_hostData, node, writable);
        }
    }

    public void SetValue(string? name, object value, RegistryValueKind valueKind)
    {
        ArgumentNullException.ThrowIfNull(value);

        lock (_hostData.SyncRoot)
        {
            ThrowIfDisposed();

            if (!_writable)
            {
                throw new UnauthorizedAccessException("Cannot write to the registry key.");
            }

            _node.Values[name ?? string.Empty] = ToData(value, valueKind);
        }
    }

    public void Dispose() => _disposed = true;

    private void ThrowIfDisposed() => ObjectDisposedException.ThrowIf(_disposed, this);

    /// <summary>
    /// Converts the value to the kind's type; Unknown takes the kind from the value, as
    /// Microsoft.Win32.RegistryKey.SetValue does.
    /// </summary>
    private static (object Data, RegistryValueKind Kind) ToData(object value, RegistryValueKind valueKind)
    {
        if (valueKind == RegistryValueKind.Unknown)
        {
            valueKind = value switch
            {
                int => RegistryValueKind.DWord,
                byte[] => RegistryValueKind.Binary,
                string[] => RegistryValueKind.MultiString,
                _ => RegistryValueKind.String,
            };
        }

        try
        {
            object data = valueKind switch
            {
                RegistryValueKind.String or RegistryValueKind.ExpandString => Convert.ToString(value, CultureInfo.InvariantCulture)!,
                RegistryValueKind.DWord => Convert.ToInt32(value, CultureInfo.InvariantCulture),
                RegistryValueKind.QWord => Convert.ToInt64(value, CultureInfo.InvariantCulture),
                RegistryValueKind.Binary or RegistryValueKind.None => ((byte[])value).Clone(),
                RegistryValueKind.MultiString => ((string[])value).Clone(),
                _ => throw new ArgumentException($"The registry value kind {valueKind} is not supported.", nameof(valueKind)),
            };

            return (data, valueKind);
        }
        catch (Exception ex) when (ex is InvalidCastException or FormatException or OverflowException)
        {
            throw new ArgumentException(
                "The type of the value object did not match the specified RegistryValueKind or the object could not be properly converted.", ex);
        }
    }
}
