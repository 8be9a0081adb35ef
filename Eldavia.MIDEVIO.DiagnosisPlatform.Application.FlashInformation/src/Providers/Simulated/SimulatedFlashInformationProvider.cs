/*
 * Decorates another flash information provider. When the simulation service has data for the flash
 * information model, that data is returned; otherwise the call falls through to the wrapped
 * provider. The simulation service is asked again on each read, so the choice is made per read.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers.Simulated;

public class SimulatedFlashInformationProvider : IFlashInformationProvider
{
    private readonly IFlashInformationProvider _flashInformationProvider;
    private readonly ILogger<SimulatedFlashInformationProvider> _logger;
    private readonly ISimulationService _simulationService;

    public SimulatedFlashInformationProvider(IFlashInformationProvider flashInformationProvider,
        ISimulationService simulationService, ILogger<SimulatedFlashInformationProvider> logger)
    {
        _flashInformationProvider = flashInformationProvider;
        _simulationService = simulationService;

        _logger = logger ?? NullLogger<SimulatedFlashInformationProvider>.Instance;
    }

    public FlashInformationModel Value
    {
        get
        {
            var simulatedFlashInformation = _simulationService.GetSimulationDataFor<FlashInformationModel>();

            // Logs only whether simulation data was found, not its content.
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulatedFlashInformation is not null);

            // The wrapped provider is consulted only when no simulation data exists, so the real
            // limit lookups are skipped while simulating.
            return simulatedFlashInformation ?? _flashInformationProvider.Value;
        }
    }
}
