/*
 * Abstract root of the license exceptions, so catching it handles every subtype, including
 * internal ones.
 */
using System;

namespace BRIVARIA.exceptions
{
    public abstract class InvalidLicenseException : Exception
    {
        public InvalidLicenseException(String msg) : base(msg)
        {
        }

        public InvalidLicenseException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
