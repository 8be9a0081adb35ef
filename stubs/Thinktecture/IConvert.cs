// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture;

public interface IConvert
{
    int ToInt32(string value, int fromBase);

    byte[] FromHexString(ReadOnlySpan<char> chars);

    byte[] FromBase64CharArray(char[] chars, int offset, int length);

    string ToBase64String(byte[] inArray);
}
