// Stand-in of the Windows host, for machines without Windows: the host's name and Windows version
// as the host data file gives them, in place of this machine's.
using Thinktecture;

namespace WindowsHost;

internal sealed class HostEnvironment : IEnvironment
{
    private readonly HostData _hostData;

    public HostEnvironment(HostData hostData)
    {
        _hostData = hostData;
    }

    public string MachineName
        => _hostData.MachineName ?? throw new InvalidOperationException("The host data names no machine name.");

    public OperatingSystem OSVersion
        => new(PlatformID.Win32NT, _hostData.OsVersion ?? throw new InvalidOperationException("The host data names no OS version."));
}
