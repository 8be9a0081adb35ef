/*
 * Decorates IUpdateServerProvider so that simulation data, when present, replaces the real update
 * server model. Each read first asks ISimulationService for an UpdateServerModel and only falls
 * back to the wrapped provider when none comes back.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers.Simulated;

public class SimulatedUpdateServerProvider : IUpdateServerProvider
{
  private readonly ILogger<IUpdateServerProvider> _logger;
  private readonly ISimulationService _simulationService;
  private readonly IUpdateServerProvider _updateServerProvider;

  public SimulatedUpdateServerProvider(
    IUpdateServerProvider updateServerProvider,
    ISimulationService simulationService,
    ILogger<SimulatedUpdateServerProvider> logger
  )
  {
    _updateServerProvider = updateServerProvider;
    _simulationService = simulationService;
    // A null logger falls back to the no-op NullLogger, so the Value getter can log without a null
    // check.
    _logger = logger ?? NullLogger<SimulatedUpdateServerProvider>.Instance;
  }

  public UpdateServerModel? Value
  {
    get
    {
      UpdateServerModel? simulationData =
        _simulationService.GetSimulationDataFor<UpdateServerModel>();

      _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationData != null);

      // When simulation data exists, the wrapped provider is never called, so no configuration
      // file is read.
      return simulationData ?? _updateServerProvider.Value;
    }
  }
}
