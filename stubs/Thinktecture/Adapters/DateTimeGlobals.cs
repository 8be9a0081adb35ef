// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
using System.Globalization;

namespace Thinktecture.Adapters;

public class DateTimeGlobals : IDateTimeGlobals
{
    public DateTime UtcNow => DateTime.UtcNow;

    public bool TryParseExact(string? s, string? format, IFormatProvider? provider, DateTimeStyles style, out DateTime result)
        => DateTime.TryParseExact(s, format, provider, style, out result);

    public bool TryParseExact(string? s, string?[]? formats, IFormatProvider? provider, DateTimeStyles style, out DateTime result)
        => DateTime.TryParseExact(s, formats, provider, style, out result);
}
