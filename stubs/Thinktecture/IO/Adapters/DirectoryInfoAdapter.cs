// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.IO.Adapters;

public class DirectoryInfoAdapter : IDirectoryInfo
{
    private readonly DirectoryInfo _directoryInfo;

    public DirectoryInfoAdapter(DirectoryInfo directoryInfo)
    {
        _directoryInfo = directoryInfo;
    }

    public bool Exists => _directoryInfo.Exists;
}
