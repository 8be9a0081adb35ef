/*
 * Declares two asynchronous network checks. The first returns a nullable flag, so callers must
 * handle three outcomes.
 */
using System.Net;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts;

public interface INetworkInformationService
{
    Task<bool?> IsConnectionTestSiteReachableAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the reachability check, this one requires a cancellation token.
    /// </summary>
    Task<bool> IsTimeServerResponseValidAsync(IPAddress address, int port, CancellationToken cancellationToken);
}
