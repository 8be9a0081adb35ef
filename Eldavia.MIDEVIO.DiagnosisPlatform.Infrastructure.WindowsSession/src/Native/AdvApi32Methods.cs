/*
 * P/Invoke declarations of advapi32 for reading the user SID of a token and converting it into its
 * string form. The string is allocated natively and must be freed with LocalFree.
 */
using System;
using System.Runtime.InteropServices;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Handles;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native
{
    internal static class AdvApi32Methods
    {
        private const string NativeLibraryName = "advapi32.dll";

        /// <summary>
        /// Called with a null buffer first, it fails and returns the needed length in returnLength.
        /// </summary>
        [DllImport(NativeLibraryName, SetLastError = true)]
        internal static extern bool GetTokenInformation(SafeTokenHandle token, TokenInformationClass tokenInformationClass,
            IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport(NativeLibraryName, CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool ConvertSidToStringSid(IntPtr sid, out SafeLocalFree stringSid);
    }
}
