/*
 * Internal license exception that code outside this assembly cannot name, so it is caught there as
 * InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{
    internal class LicenseDecodingException : InvalidLicenseException
    {
        public LicenseDecodingException(String msg) : base(msg)
        {
        }

        public LicenseDecodingException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
