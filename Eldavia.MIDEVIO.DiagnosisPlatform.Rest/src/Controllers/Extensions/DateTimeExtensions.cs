/*
 * Formats nullable DateTime values as invariant-culture strings for display or ISO-style output,
 * returning null when the input is null.
 */
using System;
using System.Globalization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.Extensions;

public static class DateTimeExtensions
{
    public static string? ToDisplayNameString(this DateTime? dateTime)
    {
        if (dateTime == null)
        {
            return null;
        }

        return dateTime.Value.ToString("MM/yyyy", CultureInfo.InvariantCulture);
    }

    public static string? ToFullDisplayNameString(this DateTime? dateTime, string? revision)
    {
        if (dateTime == null)
        {
            return null;
        }

        // Inside the parentheses, yy gives a two-digit year and M the month without a leading
        // zero, followed by the revision text.
        return dateTime.Value.ToString("MM/yyyy (yy.M."+revision+")", CultureInfo.InvariantCulture);
    }

    public static string? ToIsoDateString(this DateTime? dateTime)
    {
        // The standard "s" pattern gives a sortable yyyy-MM-ddTHH:mm:ss string with no time zone
        // offset.
        return dateTime?.ToString("s");
    }
}
