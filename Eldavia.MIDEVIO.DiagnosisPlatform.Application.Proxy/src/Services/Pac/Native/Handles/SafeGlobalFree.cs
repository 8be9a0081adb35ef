/*
 * Owns a block of native memory and frees it with GlobalFree, once, when it is disposed or
 * finalized.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Handles;

/// <summary>
/// Encapsulates memory allocation which is stored in unmanaged code.
/// </summary>
internal sealed class SafeGlobalFree : SafeHandleZeroOrMinusOneIsInvalid
{
	[DllImport("Kernel32.dll", SetLastError = true, ExactSpelling = true)]
	internal static extern IntPtr GlobalFree(IntPtr handle);

	internal SafeGlobalFree() : base(true) { }

	protected override bool ReleaseHandle()
	{
		// GlobalFree returns null on success, so only that result counts as a successful release.
		return GlobalFree(handle) == IntPtr.Zero;
	}
}
