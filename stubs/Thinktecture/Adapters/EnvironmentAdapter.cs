// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
namespace Thinktecture.Adapters;

public class EnvironmentAdapter : IEnvironment
{
    public string MachineName => Environment.MachineName;

    public OperatingSystem OSVersion => Environment.OSVersion;
}
