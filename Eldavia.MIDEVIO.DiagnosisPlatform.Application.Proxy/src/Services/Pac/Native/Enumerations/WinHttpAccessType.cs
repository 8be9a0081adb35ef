// ReSharper disable InconsistentNaming

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Enumerations;

/// <summary>
/// Values match the WinHTTP access-type constants used by WinHttpOpen and WinHttpProxyInfo. The
/// uint base matches the native DWORD, and no value 2 is defined here.
/// </summary>
internal enum WinHttpAccessType : uint
{
	/// <summary>
	/// By default, Microsoft Windows responds with Web Proxy Auto-Discovery (WPAD), which runs on its own thread, and waits in a background state to connect to WPAD-enabled servers.
	/// </summary>
	DefaultProxy = 0,
	/// <summary>
	/// WinHTTP opens the request directly to the host, without using a proxy. 
	/// </summary>
	NoProxy = 1,
	/// <summary>
	/// Pass a pointer to the proxy name in the proxyName parameter.
	/// </summary>
	NamedProxy = 3
}
