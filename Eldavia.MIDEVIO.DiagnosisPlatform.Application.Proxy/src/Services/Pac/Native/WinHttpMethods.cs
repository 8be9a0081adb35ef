/*
 * P/Invoke declarations for WinHTTP: opening a session, closing handles, evaluating the proxy for
 * a URL with auto-proxy options, and reading the default proxy configuration. SetLastError lets
 * callers read the Win32 error code after a false result. Returning SafeHttpHandle from
 * WinHttpOpen ties closing the session to the lifetime of the handle.
 */
using System.Runtime.InteropServices;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native;

using Handles;
using Enumerations;
using Structs;

internal static class WinHttpMethods
{
	private const string NativeLiabaryName = "Winhttp.dll";

	[DllImport(NativeLiabaryName, CharSet = CharSet.Unicode, SetLastError = true)]
	internal static extern SafeHttpHandle WinHttpOpen(string pwszUserAgent, WinHttpAccessType dwAccessType, string pwszProxyName, string pwszProxyBypass, uint dwFlags);

	[DllImport(NativeLiabaryName, CharSet = CharSet.Unicode, SetLastError = true)]
	internal static extern bool WinHttpCloseHandle(IntPtr Session);

	/// <summary>
	/// Under the WinHTTP contract, the strings in the returned proxy info are allocated natively
	/// and must be freed with GlobalFree.
	/// </summary>
	[DllImport(NativeLiabaryName, CharSet = CharSet.Unicode, SetLastError = true)]
	internal static extern bool WinHttpGetProxyForUrl(SafeHttpHandle Session, string Url, [In] ref WinHttpAutoProxyOptions AutoProxyOptions, out WinHttpProxyInfo ProxyInfo);

	[DllImport(NativeLiabaryName, CharSet = CharSet.Unicode, SetLastError = true)]
	internal static extern bool WinHttpGetDefaultProxyConfiguration([In, Out] ref WinHttpProxyInfo ProxyInfo);
}
