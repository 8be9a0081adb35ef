namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts
{
    /// <summary>
    /// Queries Windows Management Instrumentation.
    /// </summary>
    public interface IWmiService
    {
        IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition, string scope);

        IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition);

        IWmiProperty PropertyQuery(string wmiClass, string wmiProperty);

        T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition, string scope);

        T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition);

        T PropertyQuery<T>(string wmiClass, string wmiProperty);

        IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition, string scope);

        IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition);

        IWmiClassCollection Query(string wmiClass, string[] wmiProperties);

        IWmiClassCollection Query(string wmiClass);
    }
}
