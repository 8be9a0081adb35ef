using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers.Simulated;

/// <summary>
/// Provides a simulated vehicle Wi-Fi settings dataset.
/// </summary>
/// <param name="vehicleWifiSettingsProvider">Injected <see cref="IVehicleWifiSettingsProvider"/>.</param>
/// <param name="simulationService">The <see cref="ISimulationService"/> returning simulated data instead of physical communication.</param>
/// <param name="logger">Logging</param>
public class SimulatedVehicleWifiSettingsProvider(
    IVehicleWifiSettingsProvider vehicleWifiSettingsProvider,
    ISimulationService simulationService,
    ILogger<SimulatedVehicleWifiSettingsProvider>? logger) : IVehicleWifiSettingsProvider
{
    private readonly ILogger<SimulatedVehicleWifiSettingsProvider> _logger = logger ?? NullLogger<SimulatedVehicleWifiSettingsProvider>.Instance;
    private readonly IVehicleWifiSettingsProvider _vehicleWifiSettingsProvider = vehicleWifiSettingsProvider;

    /// <inheritdoc />
    public VehicleWifiSettingsModel? Value
    {
        get
        {
            var simulated = simulationService.GetSimulationDataFor<VehicleWifiSettingsModel>();
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulated != null);
            return simulated ?? _vehicleWifiSettingsProvider.Value;
        }
    }
}
