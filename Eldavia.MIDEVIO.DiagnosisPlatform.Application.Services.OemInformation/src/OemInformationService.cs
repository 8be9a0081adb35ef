/*
 * Reads the first OEM string from the Win32_ComputerSystem WMI class and checks its trailing
 * checksum. It then exposes fixed-position fields of that string. The query runs lazily on first
 * access to any field and its result is cached, including a null result. Each property slices the
 * cached 22-character payload on every call, and returns null when the string was missing or
 * rejected.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Thinktecture;
using Thinktecture.Text;


namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation;

public class OemInformationService : IOemInformationService
{
    private static readonly ChecksumAlgorithm _checksumAlgorithm = ChecksumAlgorithm.CustomFletcher16;
    /// <summary>
    /// 22 payload characters plus 4 hex characters of checksum.
    /// </summary>
    private static readonly int _expectedOemInformationStringLength = 26;

    private static readonly string _wmiClassName = "Win32_ComputerSystem";

    private static readonly string _wmiPropertyName = "OEMStringArray";

    private readonly IChecksumService _checksumService;
    private readonly IConvert _convert;
    private readonly IEncodingGlobals _encodingGlobals;
    private readonly ILogger<OemInformationService> _logger;

    private readonly Lazy<string> _oemString;
    private readonly IWmiService _wmiService;

    [SupportedOSPlatform("windows")]
    public OemInformationService(IWmiService wmiService, IChecksumService checksumService, IConvert convert,
        IEncodingGlobals encodingGlobals, ILogger<OemInformationService> logger)
    {
        _wmiService = wmiService;
        _checksumService = checksumService;
        _convert = convert;
        _encodingGlobals = encodingGlobals;
        _logger = logger ?? NullLogger<OemInformationService>.Instance;

        // Lazy's default thread-safe mode runs the WMI query at most once per instance, even with
        // concurrent first reads.
        _oemString = new Lazy<string>(() => GetBiosOemInformationFromWmi());
    }

    public string? BiosVersion => GetBiosVersion();

    public string? Country => GetCountry();

    public string? Language => GetLanguage();

    public string? SystemNumber => GetSystemNumber();

    public string? TimeZone => GetTimeZone();

    public bool? VciWifiEnabled => GetVciWifiEnabled();

    public bool? WifiEnabled => GetWifiEnabled();

    public string? GetBiosVersion()
    {
        // Field layout of the payload: 0 BIOS version, 1-6 system number, 7-8 country, 9-10
        // language, 11 Wi-Fi flag, 12 VCI Wi-Fi flag, 13-21 time zone.
        return _oemString?.Value?[..1];
    }

    [SupportedOSPlatform("windows")]
    private string? GetBiosOemInformationFromWmi()
    {
        // A null query result or an empty array both yield null here.
        string? oemString = _wmiService.PropertyQuery<string[]>(_wmiClassName, _wmiPropertyName)?.FirstOrDefault();

        if (oemString is null)
            return default;

        // A wrong length is rejected before any parsing, so the fixed offsets used by the getters
        // never run past the end of the string.
        if (oemString.Length != _expectedOemInformationStringLength)
        {
            _logger.LogWarning(
                "Incorrect length of BIOS OemInformation. Found '{OemInformationLength}' instead of '{ExpectedOemInformationLength}' characters.",
                oemString.Length, _expectedOemInformationStringLength);
            return default;
        }

        byte[] payload = _encodingGlobals.ASCII.GetBytes(oemString.SkipLast(4).ToArray());
        // The four hex characters decode to the two checksum bytes.
        byte[] checksum = _convert.FromHexString(oemString.TakeLast(4).ToArray()).ToArray();

        try
        {
            // With CustomFletcher16, the string is valid when running the sums over payload plus
            // checksum bytes ends with both sums at zero.
            if (!_checksumService.Validate(payload, checksum, _checksumAlgorithm))
            {
                _logger.LogWarning("Value of BIOS OemInformation {OemInforamtion} is not valid", oemString);
                return default;
            }
        }
        catch (ChecksumServiceException ex)
        {
            _logger.LogWarning(ex, "Error while validating checksum.");
            return default;
        }

        // Strips the checksum so the getter offsets index the 22-character payload.
        return oemString[..^4];
    }

    private string? GetCountry()
    {
        return _oemString?.Value?.Substring(7, 2);
    }

    private string? GetLanguage()
    {
        return _oemString?.Value?.Substring(9, 2);
    }

    private string? GetSystemNumber()
    {
        return _oemString?.Value?.Substring(1, 6);
    }

    private string? GetTimeZone()
    {
        return _oemString?.Value?.Substring(13, 9);
    }

    private bool? GetVciWifiEnabled()
    {
        // Only "0" and "1" map to a bool; any other character yields null.
        return _oemString?.Value?.Substring(12, 1) switch
        {
            "0" => false,
            "1" => true,
            _ => null
        };
    }

    private bool? GetWifiEnabled()
    {
        return _oemString?.Value?.Substring(11, 1) switch
        {
            "0" => false,
            "1" => true,
            _ => null
        };
    }
}
