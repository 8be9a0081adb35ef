/*
 * Public license exception for the hardware case, catchable alone or through the
 * InvalidLicenseException base.
 */
using System;

namespace BRIVARIA.exceptions
{
    public class InvalidHardwareException : InvalidLicenseException
    {
        public InvalidHardwareException(String msg) : base(msg)
        {
        }

        public InvalidHardwareException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
