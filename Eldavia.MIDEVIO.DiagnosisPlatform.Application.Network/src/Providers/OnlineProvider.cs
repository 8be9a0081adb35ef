/*
 * Reports whether the machine is online by asking INetworkInformationService whether a connection
 * test site is reachable. It blocks on that async check and logs the result at trace level on each
 * read of Value.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

public class OnlineProvider : IOnlineProvider
{
    private readonly ILogger<OnlineProvider> _logger;
    private readonly INetworkInformationService _networkInformationService;

    public OnlineProvider(INetworkInformationService networkInformationService, ILogger<OnlineProvider> logger)
    {
        _networkInformationService = networkInformationService;
        _logger = logger ?? NullLogger<OnlineProvider>.Instance;
    }

    public bool? Value
    {
        get
        {
            var isOnline = GetOnlineFromNetworkInformationService();

            _logger.LogTrace("{Provider} returns {IsOnline}.", nameof(OnlineProvider), isOnline);
            return isOnline;
        }
    }

    private bool? GetOnlineFromNetworkInformationService(CancellationToken cancellationToken = default)
    {
        // Result blocks the calling thread until the check completes, and an exception from the
        // task surfaces wrapped in an AggregateException. Value passes no token, so here the token
        // is always default.
        return _networkInformationService.IsConnectionTestSiteReachableAsync(cancellationToken).Result;
    }
}
