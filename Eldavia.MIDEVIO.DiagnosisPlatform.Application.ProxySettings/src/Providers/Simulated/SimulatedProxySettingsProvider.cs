using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Simulated;

/// <summary>
/// The service to support simulation mode for proxy settings.
/// </summary>
public class SimulatedProxySettingsProvider : IProxySettingsProvider
{
    private readonly ILogger<SimulatedProxySettingsProvider> _logger;
    private readonly IProxySettingsProvider _proxySettingsProvider;
    private readonly ISimulationService _simulationService;

    /// <summary>
    /// Initializes a new instance of the <see cref="SimulatedProxySettingsProvider"/> class.
    /// </summary>
    /// <param name="proxySettingsProvider">The proxy settings provider.</param>
    /// <param name="simulationService">The simulation service.</param>
    /// <param name="logger">the logger.</param>
    public SimulatedProxySettingsProvider(IProxySettingsProvider proxySettingsProvider,
        ISimulationService simulationService, ILogger<SimulatedProxySettingsProvider> logger)
    {
        _proxySettingsProvider = proxySettingsProvider;
        _simulationService = simulationService;
        _logger = logger ?? NullLogger<SimulatedProxySettingsProvider>.Instance;
    }

    /// <summary>
    /// Gets the proxy settings simulation data or the proxy settings.
    /// </summary>
    /// <returns>The proxy settings for simulation or the proxy settings of the wrapped provider.</returns>
    public ProxySettingsModel Value
    {
        get
        {
            var simulationData = _simulationService.GetSimulationDataFor<ProxySettingsModel>();
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationData != null);
            return simulationData ?? _proxySettingsProvider.Value;
        }
    }
}
