/*
 * P/Invoke declarations of kernel32 for the session lookup: the id of the session attached to the
 * console and closing the user token.
 */
using System;
using System.Runtime.InteropServices;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native
{
    internal static class Kernel32Methods
    {
        private const string NativeLibraryName = "kernel32.dll";

        /// <summary>
        /// Returned by <see cref="WTSGetActiveConsoleSessionId"/> when no session is attached to the console.
        /// </summary>
        internal const uint NoActiveSession = 0xFFFFFFFF;

        [DllImport(NativeLibraryName)]
        internal static extern uint WTSGetActiveConsoleSessionId();

        [DllImport(NativeLibraryName, SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);
    }
}
