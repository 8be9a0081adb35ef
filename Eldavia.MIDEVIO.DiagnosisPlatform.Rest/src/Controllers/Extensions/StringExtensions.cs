/*
 * Null-tolerant wrappers over invariant case conversion: null input returns null, and the casing
 * does not depend on the current culture.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.Extensions;

public static class StringExtensions
{
    public static string? ToLowerString(this string? inputString)
    {
        return inputString?.ToLowerInvariant();
    }

    public static string? ToUpperString(this string? inputString)
    {
        return inputString?.ToUpperInvariant();
    }
}
