/*
 * Mirror of TOKEN_USER (one SID_AND_ATTRIBUTES); Sid points into the buffer GetTokenInformation
 * filled, so it is valid only while that buffer lives.
 */
using System;
using System.Runtime.InteropServices;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Structs
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct TokenUser
    {
        internal IntPtr Sid;
        internal uint Attributes;
    }
}
