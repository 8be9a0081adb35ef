/*
 * Builds a NetworkModel by reading the airplane-mode, online and time-server providers once each,
 * then logs the combined model at trace level. No result is stored. Every read of Value queries
 * all three providers again, and with AddNetworkServices those reads can include blocking
 * registry, DNS and network calls.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

public class NetworkProvider : INetworkProvider
{
    private readonly IAirplaneModeProvider _airplaneModeProvider;
    private readonly ILogger<NetworkProvider> _logger;
    private readonly IOnlineProvider _onlineProvider;
    private readonly ITimeServerAvailableProvider _timeServerAvilableProvider;

    public NetworkProvider(IAirplaneModeProvider airplaneModeProvider,
        IOnlineProvider onlineProvider,
        ITimeServerAvailableProvider timeServerAvailableProvider,
        ILogger<NetworkProvider> logger
    )
    {
        _airplaneModeProvider = airplaneModeProvider;
        _onlineProvider = onlineProvider;
        _timeServerAvilableProvider = timeServerAvailableProvider;
        _logger = logger ?? NullLogger<NetworkProvider>.Instance;
    }

    public NetworkModel Value => GetNetworkFromProviders();

    private NetworkModel GetNetworkFromProviders()
    {
        // The three reads run one after another in initializer order. Each provider returns bool?,
        // so an unknown state reaches the model as null rather than false.
        NetworkModel network = new()
        {
            AirplaneMode = _airplaneModeProvider.Value,
            Online = _onlineProvider.Value,
            TimeServerAvailable = _timeServerAvilableProvider.Value
        };

        _logger.LogTrace("{Provider} return {Network}", nameof(NetworkProvider), network);
        return network;
    }
}
