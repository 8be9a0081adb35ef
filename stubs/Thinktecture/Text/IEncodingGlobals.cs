// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.Text;

public interface IEncodingGlobals
{
    static IEncodingGlobals Instance { get; } = new EncodingGlobals();

    IEncoding ASCII { get; }

    IEncoding Default { get; }
}
