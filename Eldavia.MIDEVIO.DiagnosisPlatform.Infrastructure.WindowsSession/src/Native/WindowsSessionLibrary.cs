/*
 * Reads the string SID of the user of the session attached to the console: the active session id,
 * that session's user token, the token's user SID. Every failure, including the native libraries
 * being absent, is thrown as WindowsSessionLibraryException.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Handles;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Structs;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native
{
    internal static class WindowsSessionLibrary
    {
        internal static string GetSidFromActiveSession()
        {
            try
            {
                uint sessionId = Kernel32Methods.WTSGetActiveConsoleSessionId();

                if (sessionId == Kernel32Methods.NoActiveSession)
                {
                    throw new WindowsSessionLibraryException("No session is attached to the console.");
                }

                if (!WtsApi32Methods.WTSQueryUserToken(sessionId, out SafeTokenHandle token))
                {
                    throw new WindowsSessionLibraryException(
                        $"The user token of session {sessionId} can not be read.", new Win32Exception(Marshal.GetLastWin32Error()));
                }

                using (token)
                {
                    return GetUserSid(token);
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException or BadImageFormatException)
            {
                throw new WindowsSessionLibraryException("The native session libraries can not be loaded.", ex);
            }
        }

        private static string GetUserSid(SafeTokenHandle token)
        {
            AdvApi32Methods.GetTokenInformation(token, TokenInformationClass.TokenUser, IntPtr.Zero, 0, out int length);

            if (length <= 0)
            {
                throw new WindowsSessionLibraryException(
                    "The size of the token's user can not be read.", new Win32Exception(Marshal.GetLastWin32Error()));
            }

            IntPtr buffer = Marshal.AllocHGlobal(length);

            try
            {
                if (!AdvApi32Methods.GetTokenInformation(token, TokenInformationClass.TokenUser, buffer, length, out _))
                {
                    throw new WindowsSessionLibraryException(
                        "The token's user can not be read.", new Win32Exception(Marshal.GetLastWin32Error()));
                }

                TokenUser tokenUser = Marshal.PtrToStructure<TokenUser>(buffer);

                if (!AdvApi32Methods.ConvertSidToStringSid(tokenUser.Sid, out SafeLocalFree stringSid))
                {
                    throw new WindowsSessionLibraryException(
                        "The SID of the token's user can not be converted.", new Win32Exception(Marshal.GetLastWin32Error()));
                }

                using (stringSid)
                {
                    string? sid = Marshal.PtrToStringUni(stringSid.DangerousGetHandle());

                    if (string.IsNullOrEmpty(sid))
                    {
                        throw new WindowsSessionLibraryException("The SID of the token's user is empty.");
                    }

                    return sid;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
