using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Simulated;

/// <summary>
/// Provides simulated device information when simulation data is available.
/// </summary>
public class SimulatedDeviceInformationProvider(IDeviceInformationProvider deviceInformationProvider, ISimulationService simulationService, ILogger<SimulatedDeviceInformationProvider> logger)
    : IDeviceInformationProvider
{
    private readonly IDeviceInformationProvider _deviceInformationProvider = deviceInformationProvider;
    private readonly ILogger<SimulatedDeviceInformationProvider> _logger = logger ?? NullLogger<SimulatedDeviceInformationProvider>.Instance;
    private readonly ISimulationService _simulationService = simulationService;

    /// <inheritdoc />
    public DeviceInformationModel Value
    {
        get
        {
            var simulationData = _simulationService.GetSimulationDataFor<DeviceInformationModel>();
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationData is not null);

            return simulationData ?? _deviceInformationProvider.Value;
        }
    }
}
