/*
 * Derives device facts from an OEM system-information string and an SMBIOS asset tag, both read by
 * other members of the class. The country code and the system id are fixed-position slices of the
 * OEM string, taken only after IntegrityCheck has verified its checksum. Any exception along that
 * path makes the getter return null. The two pad flags compare the asset tag with exact
 * identifiers, and a null tag gives false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Management;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    [ExcludeFromCodeCoverage]
    public partial class LegacyWmiService : ILegacyWmiService
    {
        #region Constants

        private static readonly int CountryIsoReadLenght = 2;
        /// <summary>
        /// The country code is characters 7 and 8 of the verified body. The body must therefore be
        /// at least nine characters long, or Substring throws and the getter returns null.
        /// </summary>
        private static readonly int CountryIsoReadPosition = 7;

        /// <summary>
        /// The system id is characters 1 to 6, so the character at index 0 is not part of it.
        /// </summary>
        private static readonly int SystemIdPosition = 1;
        private static readonly int SystemIdReadLenght = 6;

        /// <summary>
        /// The flags use exact, case-sensitive equality, so the XDPad2 tag never also counts as the
        /// plain XDPad tag.
        /// </summary>
        private static readonly string XdPad2Identifier = "Evlelix-XDPad2";
        private static readonly string XdPadIdentifier = "Evlelix-XDPad";

        #endregion

        #region Fields

        private const string _BiosClassname = "Win32_BIOS";
        private const string _ComputerSystemClassname = "Win32_ComputerSystem";
        private const string _SystemEnclosureClassname = "Win32_SystemEnclosure";

        #endregion

        #region Public Properties

        public string CountryIso
        {
            get
            {
                try
                {
                    return ReadOemSystemInformation()
                        .Substring(CountryIsoReadPosition, CountryIsoReadLenght);
                }
                catch
                {
                    return null;
                }
            }
        }

        public bool IsXentryDiagnosisPad
        {
            get { return GetSmBiosAssetTag()?.Equals(XdPadIdentifier) ?? false; }
        }

        public bool IsXentryDiagnsosisPad2
        {
            get { return GetSmBiosAssetTag()?.Equals(XdPad2Identifier) ?? false; }
        }

        public string SerialNumber
        {
            get
            {
                return null;
            }
        }

        public string SystemId
        {
            get
            {
                try
                {
                    return ReadOemSystemInformation().Substring(SystemIdPosition, SystemIdReadLenght);
                }
                catch
                {
                    return null;
                }
            }
        }

        #endregion

        #region private Methods

        private string ReadOemSystemInformation()
        {
            return IntegrityCheck.GetVerifiedSystemInformationString(GetOemSystemInformation());
        }

        #endregion
    }
}
