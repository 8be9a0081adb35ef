/*
 * Registers the license updater and the license value providers in the container with scoped
 * lifetime. Each provider interface is first bound to its base implementation and then wrapped by
 * Decorate, so resolving the interface yields the decorator built around the base one. Several
 * base providers here take IApplicationIdProvider as a constructor argument. Within one scope,
 * they therefore receive the decorated id provider resolved for that scope.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers.Simulated;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Updaters;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense;

/// <summary>
///     Application features extensions for dependency injection.
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static void AddXentryLicenseServices(this IServiceCollection services)
    {
        // The updater is registered without a decorator, so callers get the plain
        // XentryLicenseUpdater.
        services.AddScoped<IXentryLicenseUpdater, XentryLicenseUpdater>();

        // Decorate must come after the registration it wraps, because Scrutor's Decorate throws
        // when the service type has not yet been registered.
        services.AddScoped<IApplicationIdProvider, ApplicationIdProvider>()
            .Decorate<IApplicationIdProvider, CachedApplicationIdProvider>();

        services.AddScoped<IAuthorizationStringProvider, AuthorizationStringProvider>()
            .Decorate<IAuthorizationStringProvider, CachedAuthorizationStringProvider>();

        services.AddScoped<ICreationDateProvider, CreationDateProvider>()
            .Decorate<ICreationDateProvider, CachedCreationDateProvider>();

        services.AddScoped<IExpirationDateProvider, ExpirationDateProvider>()
            .Decorate<IExpirationDateProvider, CachedExpirationDateProvider>();

        services.AddScoped<IFreezeDateProvider, FreezeDateProvider>()
            .Decorate<IFreezeDateProvider, CachedFreezeDateProvider>();

        services.AddScoped<IHardwareIdProvider, HardwareIdProvider>()
            .Decorate<IHardwareIdProvider, CachedHardwareIdProvider>();

        services.AddScoped<ILicenseNumberProvider, LicenseNumberProvider>()
            .Decorate<ILicenseNumberProvider, CachedLicenseNumberProvider>();

        services.AddScoped<IParametersProvider, ParametersProvider>()
            .Decorate<IParametersProvider, CachedParametersProvider>();

        services.AddScoped<IPublicationVersionProvider, PublicationVersionProvider>()
            .Decorate<IPublicationVersionProvider, CachedPublicationVersionProvider>();

        services.AddScoped<IStartDateProvider, StartDateProvider>()
            .Decorate<IStartDateProvider, CachedStartDateProvider>();

        services.AddScoped<IStartKeyStatusProvider, StartKeyStatusProvider>()
            .Decorate<IStartKeyStatusProvider, CachedStartKeyStatusProvider>();

        // With scoped lifetime, each scope gets its own instance of each of these registrations,
        // so providers are not shared between scopes.
        services.AddScoped<ITemporaryProvider, TemporaryProvider>()
            .Decorate<ITemporaryProvider, CachedTemporaryProvider>();

        // XentryLicenseValueProvider
        services.AddScoped<IXentryLicenseValueProvider, XentryLicenseValueProvider>()
            .Decorate<IXentryLicenseValueProvider, CachedXentryLicenseValueProvider>();

        // XentryLicenseProvider
        services.AddScoped<IXentryLicenseProvider, XentryLicenseProvider>()
            .Decorate<IXentryLicenseProvider, SimulatedXentryLicenseProvider>();
    }
}
