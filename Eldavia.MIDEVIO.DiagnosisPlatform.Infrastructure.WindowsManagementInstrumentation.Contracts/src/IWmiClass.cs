namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts
{
    /// <summary>
    /// One WMI object with its properties.
    /// </summary>
    public interface IWmiClass : ICollection<IWmiProperty>
    {
        ICollection<IWmiProperty> Properties { get; }

        IWmiProperty this[string propertyName] { get; }
    }
}
