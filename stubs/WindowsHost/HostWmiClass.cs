// Stand-in of the Windows host, for machines without Windows: one WMI instance from the host data
// file with the properties a query selected.
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

namespace WindowsHost;

internal sealed class HostWmiClass : List<IWmiProperty>, IWmiClass
{
    public HostWmiClass(IEnumerable<IWmiProperty> properties)
        : base(properties)
    {
    }

    public ICollection<IWmiProperty> Properties => this;

    public IWmiProperty this[string propertyName] => this.FirstOrDefault(p => p.Name == propertyName)!;
}
