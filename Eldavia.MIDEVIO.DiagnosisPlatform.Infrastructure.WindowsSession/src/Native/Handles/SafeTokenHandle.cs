/*
 * Owns a user token and closes it with CloseHandle once, when it is disposed or finalized.
 */
using Microsoft.Win32.SafeHandles;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Handles
{
    internal sealed class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeTokenHandle() : base(true) { }

        protected override bool ReleaseHandle()
        {
            return Kernel32Methods.CloseHandle(handle);
        }
    }
}
