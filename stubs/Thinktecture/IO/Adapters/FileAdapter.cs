// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.IO.Adapters;

public class FileAdapter : IFile
{
    public bool Exists(string? path) => File.Exists(path);

    public string[] ReadAllLines(string path) => File.ReadAllLines(path);

    public IEnumerable<string> ReadLines(string path) => File.ReadLines(path);

    public string ReadAllText(string path) => File.ReadAllText(path);

    public void WriteAllText(string path, string? contents) => File.WriteAllText(path, contents);
}
