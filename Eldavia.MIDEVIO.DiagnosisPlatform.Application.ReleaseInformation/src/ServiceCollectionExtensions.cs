/*
 * Registers the release-information options and providers with dependency injection. Each provider
 * interface first gets a scoped concrete type and is then wrapped through Scrutor's Decorate. The
 * seven part providers get cached variants, and the aggregating provider gets a simulated variant.
 * Consumers resolve the wrapper, which receives the inner instance.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers.Simulated;
using Microsoft.Extensions.DependencyInjection;
using Scrutor;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddReleaseInformationServices(this IServiceCollection services,
        Action<ReleaseInformationProviderOptions> options)
    {
        // A null options delegate is rejected before anything is registered.
        if (options is null)
            throw new ArgumentNullException(nameof(options), "No options for ReleaseInformationProviderOptions were provided.");

        // Registers the delegate so it runs when IOptions<ReleaseInformationProviderOptions> first
        // builds its value.
        services.Configure(options);

        // Decorate wraps a registration that already exists, so each AddScoped must come before
        // its Decorate call.
        services.AddScoped<IAddonTopicalityDateProvider, AddonTopicalityDateProvider>();
        services.Decorate<IAddonTopicalityDateProvider, CachedAddonTopicalityDateProvider>();

        services.AddScoped<IReleaseVersionProvider, ReleaseVersionProvider>();
        services.Decorate<IReleaseVersionProvider, CachedReleaseVersionProvider>();

        services.AddScoped<IReleaseInstallationDateProvider, ReleaseInstallationDateProvider>();
        services.Decorate<IReleaseInstallationDateProvider, CachedReleaseInstallationDateProvider>();

        services.AddScoped<IInstallableAddonsProvider, InstallableAddonsProvider>();
        services.Decorate<IInstallableAddonsProvider, CachedInstallableAddonsProvider>();

        services.AddScoped<IInstalledAddonsProvider, InstalledAddonsProvider>();
        services.Decorate<IInstalledAddonsProvider, CachedInstalledAddonsProvider>();
        
        services.AddScoped<IReleaseUpdateAllowedProvider, ReleaseUpdateAllowedProvider>();
        services.Decorate<IReleaseUpdateAllowedProvider, CachedReleaseUpdateAllowedProvider>();

        services.AddScoped<IReleaseUpdateMandatoryProvider, ReleaseUpdateMandatoryProvider>();
        services.Decorate<IReleaseUpdateMandatoryProvider, CachedReleaseUpdateMandatoryProvider>();

        // The aggregator is built with the decorated part providers registered above, so its reads
        // go through the cached wrappers.
        services.AddScoped<IReleaseInformationProvider, ReleaseInformationProvider>();
        services.Decorate<IReleaseInformationProvider, SimulatedReleaseInformationProvider>();

        return services;
    }
}
