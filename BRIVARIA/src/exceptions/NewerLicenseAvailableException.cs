/*
 * Internal license exception holding only a message and an optional inner cause. Outside this
 * assembly it is caught as InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{
    internal class NewerLicenseAvailableException : InvalidLicenseException
    {
        public NewerLicenseAvailableException(String msg) : base(msg)
        {
        }

        public NewerLicenseAvailableException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
