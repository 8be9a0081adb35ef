/*
 * P/Invoke declaration of the Remote Desktop Services API that hands out the primary token of the
 * user logged on to a session. The caller must run as LocalSystem; SetLastError lets callers read
 * the Win32 error code after a false result.
 */
using System.Runtime.InteropServices;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Handles;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native
{
    internal static class WtsApi32Methods
    {
        private const string NativeLibraryName = "wtsapi32.dll";

        [DllImport(NativeLibraryName, SetLastError = true)]
        internal static extern bool WTSQueryUserToken(uint sessionId, out SafeTokenHandle token);
    }
}
