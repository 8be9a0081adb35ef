namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts
{
    /// <summary>
    /// One property of a WMI object.
    /// </summary>
    public interface IWmiProperty
    {
        string Name { get; }

        object Value { get; }
    }
}
