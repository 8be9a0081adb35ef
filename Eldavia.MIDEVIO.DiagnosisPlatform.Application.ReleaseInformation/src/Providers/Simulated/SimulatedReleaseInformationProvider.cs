/*
 * Lets simulation data override release information. When the simulation service returns a model,
 * that model is returned and the wrapped provider is not queried; otherwise the wrapped provider's
 * Value is returned.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Simulated;

public class SimulatedReleaseInformationProvider : IReleaseInformationProvider
{
  #region Fields
  private readonly ILogger<SimulatedReleaseInformationProvider> _logger;
  private readonly IReleaseInformationProvider _releasesInformationProvider;
  private readonly ISimulationService _simulationService;
  #endregion

  #region Constructors
  public SimulatedReleaseInformationProvider(
    IReleaseInformationProvider releaseInformationProvider,
    ISimulationService simulationService,
    ILogger<SimulatedReleaseInformationProvider> logger)
  {
    _releasesInformationProvider = releaseInformationProvider;
    _simulationService           = simulationService;
    _logger                      = logger ?? NullLogger<SimulatedReleaseInformationProvider>.Instance;
  }
  #endregion

  #region Properties
  public ReleaseInformationModel Value
  {
    get
    {
      var simulationValue =
        _simulationService.GetSimulationDataFor<ReleaseInformationModel>();

      // Logs only whether simulation data exists, not its content.
      _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationValue is not null);

      // A null from the simulation service is the only trigger for the fallback, so every read
      // asks the simulation service first.
      return simulationValue ?? _releasesInformationProvider.Value;
    }
  }
  #endregion
}
