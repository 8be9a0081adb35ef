/*
 * Registers this project's providers with the service collection. Each concrete provider is
 * wrapped in a decorator using Scrutor's Decorate: a caching layer for each sub-provider and a
 * simulation layer for the operating-system provider. A resolved IOperatingSystemProvider is
 * therefore the simulation decorator, around the aggregator, which holds the cached sub-providers.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers.Simulated;
using Microsoft.Extensions.DependencyInjection;
using Scrutor;
using Thinktecture;
using Thinktecture.Adapters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Injects all services from this project into the service collection.
    /// </summary>
    /// <param name="services">The service collection.</param>
    public static void AddOperatingSystemServices(this IServiceCollection services)
    {
        // Singleton adapter satisfying the environment dependency of WindowsTypeProvider.
        services.AddSingleton<IEnvironment, EnvironmentAdapter>();
        
        // Scoped lifetime applies per scope. Any caching that outlives a scope has to live in the
        // caching service, not in the decorator instances.
        services.AddScoped<IDisplayVersionProvider, DisplayVersionProvider>();
        // Decorate must follow the matching Add. Scrutor wraps the existing registration and
        // throws when none is found.
        services.Decorate<IDisplayVersionProvider, CachedDisplayVersionProvider>();
        
        services.AddScoped<IVersionProvider, VersionProvider>();
        services.Decorate<IVersionProvider, CachedVersionProvider>();
        
        services.AddScoped<IPatchesProvider, PatchesProvider>();
        services.Decorate<IPatchesProvider, CachedPatchesProvider>();
        
        services.AddScoped<IWindowsTypeProvider, WindowsTypeProvider>();
        services.Decorate<IWindowsTypeProvider, CachedWindowsTypeProvider>();
        
        services.AddScoped<IOperatingSystemProvider, OperatingSystemProvider>();
        // Applied last, so the simulation check runs before any sub-provider is queried.
        services.Decorate<IOperatingSystemProvider, SimulatedOperatingSystemProvider>();
    }
}
