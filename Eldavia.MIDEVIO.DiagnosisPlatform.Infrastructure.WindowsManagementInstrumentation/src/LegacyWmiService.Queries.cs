using System.Linq;
using System.Management;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    public partial class LegacyWmiService
    {
        #region private Methods

        [SupportedOSPlatform("windows")]
        private static string? GetSmBiosAssetTag()
        {
            return GetFirstPropertyValue(_SystemEnclosureClassname, "SMBIOSAssetTag") as string;
        }

        [SupportedOSPlatform("windows")]
        private static string? GetOemSystemInformation()
        {
            return (GetFirstPropertyValue(_ComputerSystemClassname, "OEMStringArray") as string[])?.FirstOrDefault();
        }

        [SupportedOSPlatform("windows")]
        private static object? GetFirstPropertyValue(string wmiClass, string wmiProperty)
        {
            using (var searcher = new ManagementObjectSearcher($"SELECT {wmiProperty} FROM {wmiClass}"))
            using (var collection = searcher.Get())
            {
                return collection
                    .Cast<ManagementBaseObject>()
                    .Select(x => x[wmiProperty])
                    .FirstOrDefault();
            }
        }

        #endregion
    }
}
