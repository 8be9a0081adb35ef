/*
 * Registers the simulation service with dependency injection. It checks that an options callback
 * was given, binds that callback to SimulationServiceOptions, and adds SimulationService as the
 * scoped ISimulationService.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts.Options;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating;

/// <summary>
///     DI extensions for simulation service library
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    ///     Add simulation services to the DI container.
    /// </summary>
    public static IServiceCollection AddSimulationServices(
        this IServiceCollection services,
        Action<SimulationServiceOptions> options)
    {
        // A missing callback stops registration at once, with a message that names the simulation
        // service.
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options),
                $"No options for {nameof(SimulationService)} were provided.");
        }

        services.Configure(options);
        // Scoped lifetime gives each DI scope its own instance.
        services.AddScoped<ISimulationService, SimulationService>();

        // The same collection is returned so further registrations can be chained.
        return services;
    }
}
