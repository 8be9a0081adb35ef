/*
 * Returns the string SID of the user of the active console session through the native layer. It
 * never returns null or empty: any failure there is thrown as WindowsSessionServiceException.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Native.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession
{
    internal class WindowsSessionService : IWindowsSessionService
    {
        private readonly ILogger<WindowsSessionService> _logger;

        public WindowsSessionService(ILogger<WindowsSessionService> logger)
        {
            _logger = logger ?? NullLogger<WindowsSessionService>.Instance;
        }

        public string GetSidFromActiveSession()
        {
            try
            {
                var sid = WindowsSessionLibrary.GetSidFromActiveSession();
                _logger.LogTrace("SID of the active session is {Sid}.", sid);
                return sid;
            }
            catch (WindowsSessionLibraryException ex)
            {
                throw new WindowsSessionServiceException("The SID of the active session can not be read.", ex);
            }
        }
    }
}
