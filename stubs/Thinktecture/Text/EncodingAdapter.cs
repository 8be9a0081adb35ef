// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
using System.Text;

namespace Thinktecture.Text;

internal class EncodingAdapter : IEncoding
{
    private readonly Encoding _encoding;

    public EncodingAdapter(Encoding encoding)
    {
        _encoding = encoding;
    }

    public byte[] GetBytes(string s) => _encoding.GetBytes(s);

    public byte[] GetBytes(char[] chars) => _encoding.GetBytes(chars);

    public string GetString(byte[] bytes) => _encoding.GetString(bytes);
}
