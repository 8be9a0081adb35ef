/*
 * Wraps another image information provider. It returns simulation data for the image information
 * model when the simulation service has any, and otherwise the wrapped provider's value.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers.Simulated;

/// <summary>
/// Provides simulated image information when simulation data is available.
/// </summary>
public class SimulatedImageInformationProvider(IImageInformationProvider imageInformationProvider, ISimulationService simulationService, ILogger<SimulatedImageInformationProvider> logger)
    : IImageInformationProvider
{
    private readonly IImageInformationProvider _imageInformationProvider = imageInformationProvider;
    private readonly ILogger<SimulatedImageInformationProvider> _logger = logger ?? NullLogger<SimulatedImageInformationProvider>.Instance;
    private readonly ISimulationService _simulationService = simulationService;

    /// <inheritdoc />
    public ImageInformationModel Value
    {
        get
        {
            // Queried on every read rather than once, so the result follows whatever the
            // simulation service returns at that moment.
            var simulationData = _simulationService.GetSimulationDataFor<ImageInformationModel>();
            _logger.LogDebug("Simulation data: {SimulationEnabled}", simulationData is not null);

            // The wrapped provider is only called when no simulation data exists, so its version
            // files are not read while simulation data is present.
            return simulationData ?? _imageInformationProvider.Value;
        }
    }
}
