/*
 * Registers the device-information options and providers with the service container. Each provider
 * interface is first bound to its concrete scoped class and then wrapped by the decorator type
 * named in the next call, so anything resolving the interface gets that wrapper.
 * DeviceInformationProvider takes the other provider interfaces in its constructor, so it is built
 * from the decorated instances. CountryProvider reads the options configured here through
 * IOptions.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers.Simulated;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation;

/// <summary>
/// Extensions to register services for this project.
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers the services.
    /// </summary>
    /// <param name="services">The services.</param>
    /// <param name="options">The get device information providers configuration.</param>
    public static void AddDeviceInformationServices(this IServiceCollection services, Action<DeviceInformationProviderOptions> options)
    {
        // Checked before anything is registered, so a missing delegate fails at startup instead of
        // leaving DeviceInformationProviderOptions unconfigured.
        if (options is null)
        {
            throw new ArgumentNullException(nameof(options), $"No options for {nameof(DeviceInformationProviderOptions)} were provided.");
        }

        // The delegate runs when the options are first resolved, not here; CountryProvider reads
        // CountryFilepath, CountryXPath and CountryGeoIdMappingFilepath from them.
        services.Configure(options);

        // Language Provider
        services.AddScoped<ILanguageProvider, LanguageProvider>();
        // Each Decorate call must come after the matching AddScoped, since it wraps the
        // registration already present for that interface.
        services.Decorate<ILanguageProvider, CachedLanguageProvider>();

        // Hardware ID Provider
        services.AddScoped<IHardwareIdProvider, HardwareIdProvider>();
        services.Decorate<IHardwareIdProvider, CachedHardwareIdProvider>();

        // Hardware ID Old Provider
        services.AddScoped<IHardwareIdOldProvider, HardwareIdOldProvider>();
        services.Decorate<IHardwareIdOldProvider, CachedHardwareIdOldProvider>();

        // Platform Provider
        services.AddScoped<IPlatformProvider, PlatformProvider>();
        services.Decorate<IPlatformProvider, CachedPlatformProvider>();

        // Country Provider
        services.AddScoped<ICountryProvider, CountryProvider>();
        services.Decorate<ICountryProvider, CachedCountryProvider>();

        // Name Provider
        services.AddScoped<INameProvider, NameProvider>();
        services.Decorate<INameProvider, CachedNameProvider>();

        // Serial Number Provider
        services.AddScoped<ISerialNumberProvider, SerialNumberProvider>();
        services.Decorate<ISerialNumberProvider, CachedSerialNumberProvider>();

        // System Number Provider
        services.AddScoped<ISystemNumberProvider, SystemNumberProvider>();
        services.Decorate<ISystemNumberProvider, CachedSystemNumberProvider>();

        // Device Information Provider
        services.AddScoped<IDeviceInformationProvider, DeviceInformationProvider>();
        // Resolving IDeviceInformationProvider yields SimulatedDeviceInformationProvider wrapped
        // around DeviceInformationProvider, not DeviceInformationProvider directly.
        services.Decorate<IDeviceInformationProvider, SimulatedDeviceInformationProvider>();
    }
}
