/*
 * Public license exception for the format case, catchable alone or through the
 * InvalidLicenseException base.
 */
using System;

namespace BRIVARIA.exceptions
{
    public class LicenseFormatException : InvalidLicenseException
    {
        public LicenseFormatException(String msg) : base(msg)
        {
        }

        public LicenseFormatException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
