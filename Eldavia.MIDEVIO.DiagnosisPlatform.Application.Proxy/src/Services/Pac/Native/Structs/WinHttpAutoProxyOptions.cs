/*
 * Managed mirror of the WinHTTP auto-proxy options structure, passed by reference to
 * WinHttpGetProxyForUrl. Sequential layout and Unicode marshalling keep the field order and the
 * UTF-16 PAC URL in line with the native layout.
 */
using System.Runtime.InteropServices;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Structs;

using Enumerations;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal struct WinHttpAutoProxyOptions
{
	internal WinHttpAutoProxy Flags;
	internal WinHttpAutoDetect AutoDetectFlags;
	[MarshalAs(UnmanagedType.LPWStr)]
	internal string AutoConfigUrl;
	internal nint Reserved;
	internal int Reserved2;
	/// <summary>
	/// Marshalled as a 4-byte Win32 BOOL rather than a 1-byte value.
	/// </summary>
	[MarshalAs(UnmanagedType.Bool)]
	internal bool AutoLogonIfChallenged;
	internal WinHttpAutoProxyOptions(WinHttpAutoProxy Flags, WinHttpAutoDetect AutoDetectFlags, string AutoConfigUrl, bool AutoLogonIfChallenged)
	{
		// WinHTTP requires both reserved fields to be zero.
		Reserved = IntPtr.Zero;
		Reserved2 = 0;

		this.Flags = Flags;
		this.AutoDetectFlags = AutoDetectFlags;
		this.AutoConfigUrl = AutoConfigUrl;
		this.AutoLogonIfChallenged = AutoLogonIfChallenged;
	}
}
