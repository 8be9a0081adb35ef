namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts
{
    /// <summary>
    /// The objects a WMI query returns.
    /// </summary>
    public interface IWmiClassCollection : ICollection<IWmiClass>
    {
        ICollection<IWmiClass> Classes { get; }

        IWmiClass this[int classIndex] { get; }
    }
}
