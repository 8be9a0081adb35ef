/*
 * Decorates the real operating-system provider with simulation support. If the simulation service
 * supplies an OperatingSystemModel, that model is returned. Otherwise the call falls through to
 * the wrapped provider. Registration puts this decorator outermost, around the provider that
 * gathers live values.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Simulated;

public class SimulatedOperatingSystemProvider : IOperatingSystemProvider
{
    private readonly ILogger<SimulatedOperatingSystemProvider> _logger;
    private readonly IOperatingSystemProvider _operatingSystemProvider;
    private readonly ISimulationService _simulationService;
    
    public SimulatedOperatingSystemProvider(IOperatingSystemProvider operatingSystemProvider,
        ISimulationService simulationService, ILogger<SimulatedOperatingSystemProvider> logger)
    {
        _operatingSystemProvider = operatingSystemProvider;
        _simulationService = simulationService;
        _logger = logger ?? NullLogger<SimulatedOperatingSystemProvider>.Instance;
    }
    
    [SupportedOSPlatform("windows")]
    public OperatingSystemModel Value
    {
        get
        {
            // The simulation service is asked on every read, so simulation data can be switched on
            // or off between reads.
            var os = _simulationService.GetSimulationDataFor<OperatingSystemModel>(); 
            // Only whether simulation data exists is logged, not its content.
            _logger.LogDebug("Simulation data: {SimulationEnabled}", os != null);
            // Because of ??, the wrapped provider and its registry and WMI reads run only when no
            // simulation data was returned.
            return os ?? _operatingSystemProvider.Value;
        }
    }
}
