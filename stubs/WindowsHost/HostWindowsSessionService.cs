// Stand-in of the Windows host, for machines without Windows: the active console session is the
// one the host data file names by its user's SID. Without one it fails as the real service does
// when no session is active.
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;

namespace WindowsHost;

internal sealed class HostWindowsSessionService : IWindowsSessionService
{
    private readonly HostData _hostData;

    public HostWindowsSessionService(HostData hostData)
    {
        _hostData = hostData;
    }

    public string GetSidFromActiveSession()
        => string.IsNullOrEmpty(_hostData.ActiveSessionSid)
            ? throw new WindowsSessionServiceException("The host data names no active session.")
            : _hostData.ActiveSessionSid;
}
