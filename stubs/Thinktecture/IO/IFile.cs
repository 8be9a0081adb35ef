// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.IO;

public interface IFile
{
    bool Exists(string? path);

    string[] ReadAllLines(string path);

    IEnumerable<string> ReadLines(string path);

    string ReadAllText(string path);

    void WriteAllText(string path, string? contents);
}
