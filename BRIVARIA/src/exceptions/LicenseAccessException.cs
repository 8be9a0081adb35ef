/*
 * Public license exception for the access case, catchable alone or through the
 * InvalidLicenseException base.
 */
using System;

namespace BRIVARIA.exceptions
{
    public class LicenseAccessException : InvalidLicenseException
    {
        public LicenseAccessException(String msg) : base(msg)
        {
        }

        public LicenseAccessException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
