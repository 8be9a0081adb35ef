/*
 * Declares five read-only device properties implemented by LegacyWmiService, whose string
 * properties can return null and whose flags can return false.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    public interface ILegacyWmiService
    {
        string CountryIso { get; }

        bool IsXentryDiagnosisPad { get; }

        bool IsXentryDiagnsosisPad2 { get; }

        string SerialNumber { get; }

        string SystemId { get; }
    }
}
