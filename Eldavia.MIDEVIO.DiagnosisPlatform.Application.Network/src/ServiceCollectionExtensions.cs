/*
 * Registers the network providers and helper services as scoped. It wraps each provider interface
 * in a decorator. Resolving INetworkProvider yields SimulatedNetworkProvider around
 * NetworkProvider, and NetworkProvider receives the cached decorators, each holding its real
 * provider. The services these types take in, such as IRegistryService, ICachingService,
 * INetworkInformationService and ISimulationService, are not registered here and have to be
 * registered separately.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers.Simulated;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static void AddNetworkServices(this IServiceCollection services)
    {
        services.AddScoped<ITimeServerAddressService, RegistryTimeServerAddressService>();
        services.AddScoped<IHostnameParser, HostnameParser>();

        services.AddScoped<IAirplaneModeProvider, AirplaneModeProvider>();
        // Each Decorate call wraps the registration made before it for the same interface. It must
        // stay after that AddScoped line.
        services.Decorate<IAirplaneModeProvider, CachedAirplaneModeProvider>();
        services.AddScoped<IOnlineProvider, OnlineProvider>();
        services.Decorate<IOnlineProvider, CachedOnlineProvider>();
        services.AddScoped<ITimeServerAvailableProvider, TimeServerAvailableProvider>();
        services.Decorate<ITimeServerAvailableProvider, CachedTimeServerAvailableProvider>();
        services.AddScoped<INetworkProvider, NetworkProvider>();
        // The simulation decorator sits outermost, so simulation data is checked before any cached
        // or real provider is read.
        services.Decorate<INetworkProvider, SimulatedNetworkProvider>();
    }
}
