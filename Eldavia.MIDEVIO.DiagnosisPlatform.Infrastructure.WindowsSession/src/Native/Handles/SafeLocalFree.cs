/*
 * Owns a block of native memory and frees it with LocalFree, once, when it is disposed or
 * finalized.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Handles
{
    internal sealed class SafeLocalFree : SafeHandleZeroOrMinusOneIsInvalid
    {
        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern IntPtr LocalFree(IntPtr handle);

        public SafeLocalFree() : base(true) { }

        protected override bool ReleaseHandle()
        {
            // LocalFree returns null on success.
            return LocalFree(handle) == IntPtr.Zero;
        }
    }
}
