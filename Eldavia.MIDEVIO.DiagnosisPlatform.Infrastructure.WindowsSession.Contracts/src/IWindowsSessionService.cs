/*
 * Implementations return the identifier as a string from one parameterless call.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts
{
    public interface IWindowsSessionService
    {
        string GetSidFromActiveSession();
    }
}
