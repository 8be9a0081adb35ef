// Stand-in of the Windows host, for machines without Windows: the WMI instances a query returned
// from the host data file.
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

namespace WindowsHost;

internal sealed class HostWmiClassCollection : List<IWmiClass>, IWmiClassCollection
{
    public HostWmiClassCollection(IEnumerable<IWmiClass> classes)
        : base(classes)
    {
    }

    public ICollection<IWmiClass> Classes => this;
}
