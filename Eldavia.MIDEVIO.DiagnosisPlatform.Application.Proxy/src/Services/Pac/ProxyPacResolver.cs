/*
 * Resolves the proxy string for a URL by running a PAC script through WinHTTP over one lazily
 * opened session that all calls share. GetProxyForUrl opens the session on first use, reads the
 * default proxy configuration, then asks WinHTTP to evaluate the given script for the address.
 * Failed native calls become Win32Exception. Dispose closes the session only if it was ever
 * opened.
 */
#nullable disable

using System.ComponentModel;
using System.Runtime.InteropServices;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Handles;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Structs;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;

/// <summary>
/// A Windows-only Proxy.pac resolver
/// </summary>
public class ProxyPacResolver : IProxyPacResolver, IDisposable
{
    private readonly ILogger<ProxyPacResolver> _logger;
    /// <summary>
    /// Created on first access of Value, so constructing the resolver never touches WinHTTP. A
    /// failed open is cached as an invalid handle and is not retried on later calls.
    /// </summary>
    private readonly Lazy<SafeHttpHandle> _session;

    public ProxyPacResolver(ILogger<ProxyPacResolver> logger)
    {
        _session = new Lazy<SafeHttpHandle>(OpenSession);
        _logger = logger ?? NullLogger<ProxyPacResolver>.Instance;
    }

    public string GetProxyForUrl(string absoluteUri, string autoConfigUrl)
    {
        if (absoluteUri == null || autoConfigUrl == null)
        {
            return null;
        }

        // An invalid session means OpenSession has already logged the failure, so the caller gets
        // null rather than an exception.
        if (_session.Value.IsInvalid)
        {
            return null;
        }

        var defaultProxy = default(WinHttpProxyInfo);
        ThrowExceptionIfError(WinHttpMethods.WinHttpGetDefaultProxyConfiguration(ref defaultProxy));
        SafeGlobalFree.GlobalFree(defaultProxy.Proxy);
        SafeGlobalFree.GlobalFree(defaultProxy.ProxyBypass);

        // Only the script at autoConfigUrl is evaluated, because automatic discovery is switched
        // off.
        var options = new WinHttpAutoProxyOptions(WinHttpAutoProxy.ConfigUrl, WinHttpAutoDetect.None, autoConfigUrl, false);
        ThrowExceptionIfError(WinHttpMethods.WinHttpGetProxyForUrl(_session.Value, absoluteUri, ref options, out defaultProxy));

        try
        {
            return Marshal.PtrToStringUni(defaultProxy.Proxy);
        }
        finally
        {
            SafeGlobalFree.GlobalFree(defaultProxy.Proxy);
            SafeGlobalFree.GlobalFree(defaultProxy.ProxyBypass);
        }
    }

    private static void ThrowExceptionIfError(bool result)
    {
        if (!result)
        {
            var errorCode = Marshal.GetLastWin32Error();
            // Known WinHTTP codes use their enum name as the message. Other codes fall back to the
            // system message for that code.
            if (Enum.IsDefined(typeof(WinHttpErrorCodes), errorCode))
            {
                throw new Win32Exception(errorCode, Enum.GetName(typeof(WinHttpErrorCodes), errorCode));
            }

            throw new Win32Exception(errorCode);
        }
    }

    private SafeHttpHandle OpenSession()
    {
        var session = WinHttpMethods.WinHttpOpen(pwszUserAgent: null, WinHttpAccessType.NoProxy, pwszProxyName: null, pwszProxyBypass: null, dwFlags: 0);
        if (session.IsInvalid)
        {
            var errorCode = Marshal.GetLastWin32Error();
            var errorMessage = Marshal.GetPInvokeErrorMessage(errorCode);
            _logger.LogWarning("Error {WinHttpErrorCode} opening a winhttp session. {WinHttpErrorReason} ", errorCode, errorMessage);
        }

        return session;
    }

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // Checking IsValueCreated avoids opening a session only to close it.
            if (_session.IsValueCreated)
            {
                _session.Value.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
