/*
 * Internal license exception that carries a start date, returned by GetStartDate. Outside this
 * assembly the type cannot be named, so handlers there see only InvalidLicenseException and cannot
 * read the date.
 */
using System;

namespace BRIVARIA.exceptions
{
    internal class LicenseNotActiveException : InvalidLicenseException
    {
        readonly DateTime STARTDATE;

        public LicenseNotActiveException(DateTime startDate, String msg) : base(msg)
        {
            STARTDATE = startDate;
        }

        public LicenseNotActiveException(DateTime startDate, String msg, Exception t) : base(msg, t)
        {
            STARTDATE = startDate;
        }

        public DateTime GetStartDate()
        {
            return STARTDATE;
        }
    }
}
