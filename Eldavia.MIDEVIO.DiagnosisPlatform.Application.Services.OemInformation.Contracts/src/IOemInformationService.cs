/*
 * Every property is read-only and nullable, so callers must handle a missing BIOS version, country
 * or Wi-Fi state.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;

public interface IOemInformationService
{
    string? BiosVersion { get; }
    string? Country { get; }
    string? Language { get; }
    string? SystemNumber { get; }
    string? TimeZone { get; }
    bool? VciWifiEnabled { get; }
    bool? WifiEnabled { get; }
}
