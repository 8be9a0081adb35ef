#nullable disable
using System;
using System.Runtime.InteropServices;

namespace BRIVARIA
{
    /// <summary>
    /// The fields of a licence as the native start-key library decodes them; dates as "yyyyMMdd",
    /// the eight parameter bits in the low byte of <see cref="ParameterBits"/>, the first bit highest.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct LicenseData
    {
        public int ApplicationId;
        public int LicenseNumber;
        public int NumberOfUsers;
        public int PublicationVersion;
        public int ParameterBits;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String HardwareId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String AuthorizationString;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String CreationDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String StartDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String ExpirationDate;
    }
}
