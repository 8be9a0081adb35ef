// Stand-in of the Windows host, for machines without Windows: answers WMI queries from the
// instances in the host data file, as WmiService does: a query returns every instance of the class
// with the selected properties (all when none are named), an unknown class returns no instance,
// and a property query returns the property of the first instance. Conditions are not evaluated:
// a query with one throws NotSupportedException. The scope is ignored.
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

namespace WindowsHost;

internal sealed class HostWmiService : IWmiService
{
    private readonly HostData _hostData;

    public HostWmiService(HostData hostData)
    {
        _hostData = hostData;
    }

    public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition, string scope)
        => Query(wmiClass, [wmiProperty], condition, scope).FirstOrDefault()?.Properties.FirstOrDefault()!;

    public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition)
        => PropertyQuery(wmiClass, wmiProperty, condition, null!);

    public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty)
        => PropertyQuery(wmiClass, wmiProperty, null!);

    public T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition, string scope)
    {
        var value = PropertyQuery(wmiClass, wmiProperty, condition, scope)?.Value;
        return value == null ? default! : (T)value;
    }

    public T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition)
        => PropertyQuery<T>(wmiClass, wmiProperty, condition, null!);

    public T PropertyQuery<T>(string wmiClass, string wmiProperty)
        => PropertyQuery<T>(wmiClass, wmiProperty, null!);

    public IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition, string scope)
    {
        if (!string.IsNullOrEmpty(condition))
        {
            throw new NotSupportedException($"The stand-in of the Windows host does not evaluate the WMI condition '{condition}'.");
        }

        return new WmiClassCollection(_hostData.GetWmiInstances(wmiClass).Select(instance => (IWmiClass)new WmiClass(
            wmiProperties == null
                ? instance.Select(p => (IWmiProperty)new WmiProperty(p.Key, p.Value!)).ToList()
                : wmiProperties.Select(name => (IWmiProperty)new WmiProperty(
                    instance.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) ?? name,
                    instance.TryGetValue(name, out var value) ? value! : null!)).ToList())).ToList());
    }

    public IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition)
        => Query(wmiClass, wmiProperties, condition, null!);

    public IWmiClassCollection Query(string wmiClass, string[] wmiProperties)
        => Query(wmiClass, wmiProperties, null!);

    public IWmiClassCollection Query(string wmiClass)
        => Query(wmiClass, null!, null!);
}
