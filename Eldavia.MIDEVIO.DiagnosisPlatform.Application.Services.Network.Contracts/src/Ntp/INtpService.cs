/*
 * Reads a date and time from an address and port. Callers must handle a null result.
 */
using System.Net;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Ntp;

public interface INtpService
{
    Task<DateTime?> GetDateTimeFromNtpAsync(IPAddress address, int port, CancellationToken cancellationToken);
}
