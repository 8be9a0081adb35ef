// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.IO.Adapters;

public class DirectoryAdapter : IDirectory
{
    public IDirectoryInfo CreateDirectory(string path) => new DirectoryInfoAdapter(Directory.CreateDirectory(path));

    public bool Exists(string? path) => Directory.Exists(path);

    public IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption)
        => Directory.EnumerateFiles(path, searchPattern, searchOption);
}
