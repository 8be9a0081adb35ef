// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.Adapters;

public class ConvertAdapter : IConvert
{
    public int ToInt32(string value, int fromBase) => Convert.ToInt32(value, fromBase);

    public byte[] FromHexString(ReadOnlySpan<char> chars) => Convert.FromHexString(chars);

    public byte[] FromBase64CharArray(char[] chars, int offset, int length) => Convert.FromBase64CharArray(chars, offset, length);

    public string ToBase64String(byte[] inArray) => Convert.ToBase64String(inArray);
}
