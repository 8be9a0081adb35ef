/*
 * Puts a simulation layer in front of another license provider. For both Value and Update,
 * simulation data of the matching model type is used when the simulation service has some. The
 * wrapped provider is called only when there is no such data.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Simulated;

/// <inheritdoc />
public class SimulatedXentryLicenseProvider : IXentryLicenseProvider
{
    private readonly IXentryLicenseProvider _xentryLicenseProvider;
    private readonly ILogger<SimulatedXentryLicenseProvider> _logger;
    private readonly ISimulationService _simulationService;

    /// <summary>
    ///  Creates a new instance of a <see cref="SimulatedXentryLicenseProvider"/>.
    /// </summary>
    public SimulatedXentryLicenseProvider(IXentryLicenseProvider xentryLicenseProvider,
        ISimulationService simulationService, ILogger<SimulatedXentryLicenseProvider>? logger)
    {
        _xentryLicenseProvider = xentryLicenseProvider;
        _simulationService = simulationService;
        _logger = logger ?? NullLogger<SimulatedXentryLicenseProvider>.Instance;
    }

    /// <inheritdoc />
    public XentryLicenseModel? Value =>
        GetSimulatedValueOrElse(() => _xentryLicenseProvider.Value);

    /// <inheritdoc />
    public XentryLicenseUpdateModel Update()
    {
        // The wrapped Update is passed as a method group and runs only when no simulated
        // XentryLicenseUpdateModel is available.
        return GetSimulatedValueOrElse(_xentryLicenseProvider.Update);
    }

    /// <summary>
    ///  Returns the simulated value or the default XentryLicense returned by the underlying XentryLicenseService.
    /// </summary>
    private T? GetSimulatedValueOrElse<T>(Func<T?> defaultValueFactory) where T : class, new()
    {
        var valueToSimulate = _simulationService.GetSimulationDataFor<T>();
        // Only whether simulation data exists is logged, not its content.
        _logger.LogDebug("Simulation data: {SimulationEnabled}", valueToSimulate != null);
        // A non-null simulated value wins, and the factory is then never invoked, so Value's
        // lambda and Update's method group reach the wrapped provider only when there is no
        // simulation data. The factory result may itself be null.
        return valueToSimulate ?? defaultValueFactory();
    }
}
