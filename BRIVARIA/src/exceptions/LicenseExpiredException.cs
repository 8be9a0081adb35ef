/*
 * Public license exception that carries the expiration date given to its constructor. A handler
 * can read it back through GetExpiration to report when the license ended.
 */
using System;

namespace BRIVARIA.exceptions
{
    public class LicenseExpiredException : InvalidLicenseException
    {
        readonly DateTime EXPIRATION;

        public LicenseExpiredException(DateTime expiration, String msg) : base(msg)
        {
            EXPIRATION = expiration;
        }

        public LicenseExpiredException(DateTime expiration, String msg, Exception t) : base(msg, t)
        {
            EXPIRATION = expiration;
        }

        public DateTime GetExpiration()
        {
            return EXPIRATION;
        }
    }
}
