/*
 * Wraps another provider so that simulation data for VehicleLanSettingsModel, when the simulation
 * service has any, replaces the real settings. Otherwise the read falls through to the wrapped
 * provider. The simulation service is asked on every read, so no choice is kept between reads.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers.Simulated;

/// <summary>
/// Provides a simulated vehicle lan settings dataset.
/// </summary>
/// <param name="vehicleLanSettingsProvider">Injected <see cref="IVehicleLanSettingsProvider"/>.</param>
/// <param name="simulationService">The <see cref="ISimulationService"/> returning simulated data instead of physical communication.</param>
/// <param name="logger">Logging</param>
public class SimulatedVehicleLanSettingsProvider(
    IVehicleLanSettingsProvider vehicleLanSettingsProvider,
    ISimulationService simulationService,
    ILogger<SimulatedVehicleLanSettingsProvider>? logger) : IVehicleLanSettingsProvider
{
    /// <summary>
    /// A missing logger becomes the no-op NullLogger, so the debug call in Value needs no null
    /// check.
    /// </summary>
    private readonly ILogger<SimulatedVehicleLanSettingsProvider> _logger = logger ?? NullLogger<SimulatedVehicleLanSettingsProvider>.Instance;
    private readonly IVehicleLanSettingsProvider _vehicleLanSettingsProvider = vehicleLanSettingsProvider;

    /// <inheritdoc />
    public VehicleLanSettingsModel? Value
    {
        get
        {
            var simulated = simulationService.GetSimulationDataFor<VehicleLanSettingsModel>();
            // Logs only whether simulation data was found, not the data itself.
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulated != null);
            // The wrapped provider is read only when no simulation data exists, so real access is
            // skipped while simulating.
            return simulated ?? _vehicleLanSettingsProvider.Value;
        }
    }
}
