/*
 * Bit flags for WinHttpAutoProxyOptions.Flags selecting auto-detection, an explicit PAC URL, and
 * where the script runs.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Enumerations;

[Flags]
internal enum WinHttpAutoProxy : uint
{
	None                = 0,
	AutoDetect          = 0x00000001,
	ConfigUrl           = 0x00000002,
	RunInterprocess     = 0x00010000,
	RunOutProcessOnly   = 0x00020000
}
