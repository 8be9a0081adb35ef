/*
 * Internal license exception holding only a message and an optional inner cause. Outside this
 * assembly it is caught as InvalidLicenseException.
 */
using System;

namespace BRIVARIA.exceptions
{
    internal class NoLicenseAvailableException : InvalidLicenseException
    {
        public NoLicenseAvailableException(String msg) : base(msg)
        {
        }

        public NoLicenseAvailableException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
