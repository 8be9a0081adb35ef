/*
 * Mirror of WinHTTP proxy info; Proxy and ProxyBypass point to natively allocated UTF-16 strings.
 */
using System.Runtime.InteropServices;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Structs;

using Enumerations;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal struct WinHttpProxyInfo
{
	internal WinHttpAccessType AccessType;
	internal IntPtr Proxy;
	internal IntPtr ProxyBypass;
}
