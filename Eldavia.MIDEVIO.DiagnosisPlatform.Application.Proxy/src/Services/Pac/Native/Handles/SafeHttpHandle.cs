/*
 * Owns a WinHTTP handle and closes it with WinHttpCloseHandle once, when it is disposed or
 * finalized.
 */
using Microsoft.Win32.SafeHandles;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Handles;

internal sealed class SafeHttpHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	public SafeHttpHandle() : base(true) { }

	protected override bool ReleaseHandle()
	{
		return WinHttpMethods.WinHttpCloseHandle(handle);
	}
}
