// Stand-in of the Windows host, for machines without Windows: one property of a WMI instance from
// the host data file.
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

namespace WindowsHost;

internal sealed class HostWmiProperty : IWmiProperty
{
    public HostWmiProperty(string name, object? value)
    {
        Name = name;
        Value = value!;
    }

    public string Name { get; }

    public object Value { get; }
}
