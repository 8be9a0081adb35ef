// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
using System.Text;

namespace Thinktecture.Text;

internal class EncodingGlobals : IEncodingGlobals
{
    public IEncoding ASCII { get; } = new EncodingAdapter(Encoding.ASCII);

    public IEncoding Default { get; } = new EncodingAdapter(Encoding.Default);
}
