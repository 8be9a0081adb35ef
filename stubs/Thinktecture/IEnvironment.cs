// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture;

public interface IEnvironment
{
    string MachineName { get; }

    OperatingSystem OSVersion { get; }
}
