/*
 * Decorates another INetworkProvider so that simulation data for NetworkModel, when the simulation
 * service returns any, is reported instead of the real network state.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers.Simulated;

public class SimulatedNetworkProvider : INetworkProvider
{
    private readonly ILogger<SimulatedNetworkProvider> _logger;
    private readonly INetworkProvider _networkProvider;
    private readonly ISimulationService _simulationService;

    public SimulatedNetworkProvider(INetworkProvider networkProvider, ISimulationService simulationService,
        ILogger<SimulatedNetworkProvider> logger)
    {
        _networkProvider = networkProvider;
        _simulationService = simulationService;
        _logger = logger ?? NullLogger<SimulatedNetworkProvider>.Instance;
    }

    public NetworkModel Value
    {
        get
        {
            var simulationData = _simulationService.GetSimulationDataFor<NetworkModel>();
            // Only whether simulation data exists is logged, not its content.
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationData is not null);

            // The inner provider is read only when no simulation data came back, so no real
            // registry or network checks run while a simulation is active.
            return simulationData ?? _networkProvider.Value;
        }
    }
}
