/*
 * Public license exception holding a message and an optional inner cause, catchable through the
 * InvalidLicenseException base.
 */
using System;

namespace BRIVARIA.exceptions
{
    public class PathNotExistsException : InvalidLicenseException
    {
        public PathNotExistsException(String msg) : base(msg)
        {
        }

        public PathNotExistsException(String msg, Exception t) : base(msg, t)
        {
        }
    }
}
