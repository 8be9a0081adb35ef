/*
 * Bit flags naming how WinHTTP discovers a PAC script. They are combined in
 * WinHttpAutoProxyOptions.AutoDetectFlags and only matter when WinHttpAutoProxy.AutoDetect is set.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Enumerations;

/// <summary>
/// Specifies automatic proxy detection.
/// </summary>
[Flags]
internal enum WinHttpAutoDetect
{
	/// <summary>
	/// Used when the script URL is given explicitly and no discovery is wanted.
	/// </summary>
	None = 0,
	/// <summary>
	/// If obtaining the PAC file URL using DHCP fails, use DNS discovery. WinHTTP only tries to download PAC files from URLs that relate to local host names: it cannot download PAC files from Internet hosts.
	/// </summary>
	TypeDhcp = 0x00000001,
	/// <summary>
	/// Using DNS, attempt to detect proxy settings. The attempt to locate the WPAD server is based on the computer domain. WinHTTP uses only host entries.
	/// </summary>
	TypeDnsA = 0x00000002,
}
