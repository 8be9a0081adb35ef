#nullable disable
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BRIVARIA
{
    /// <summary>
    /// Signatures of the exports of the native start-key library. Every export returns one of the
    /// library's return codes; text is written into a caller's buffer of the given size.
    /// </summary>
    static class NativeFunctions
    {
        /// <summary>
        /// CheckLicense, StoreLicense: takes a licence string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int LicenseFunction(String license);

        /// <summary>
        /// GetLicenseAuthorizationBits, GetLicenseStartDate, RemoveFormat: takes a licence string, writes text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int LicenseTextFunction(String license, StringBuilder text, int size);

        /// <summary>
        /// GetOldHardwareId, ReadLicenseString, ReadOldLicenseString: takes an application id, writes text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int ApplicationTextFunction(int appId, StringBuilder text, int size);

        /// <summary>
        /// GetHardwareId: writes text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int TextFunction(StringBuilder text, int size);

        /// <summary>
        /// GetInDiaAppId, GetWiSnetSdAppId: writes an application id.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int ApplicationIdFunction(out int appId);

        /// <summary>
        /// RemoveLicense: takes the application id and the licence string of a stored licence.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int RemoveLicenseFunction(int appId, String license);

        /// <summary>
        /// DecodeLicense: takes a licence string and fills its fields, without checking the licence.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int DecodeLicenseFunction(String license, ref LicenseData data);
    }
}
