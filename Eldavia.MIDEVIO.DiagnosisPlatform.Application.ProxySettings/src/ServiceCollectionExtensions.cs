using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers.Simulated;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings;

/// <summary>
/// Provides extension methods for <see cref="IServiceCollection"/> functionalities.
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Adds ProxySettings services and their dependencies as a scoped service.
    /// </summary>
    /// <param name="services">The instance of <see cref="IServiceCollection"/>.</param>
    /// <param name="options">The ProxySettings options to use.</param>
    public static void AddProxySettingsServices(this IServiceCollection services, Action<ProxySettingsProviderOptions> options)
    {
        if (options == null)
            throw new ArgumentNullException(nameof(options), $"No options for {nameof(ProxySettingsProviderOptions)} were provided.");

        services.Configure(options);
        services.AddScoped<IAddressProvider, AddressProvider>();
        services.Decorate<IAddressProvider, CachedAddressProvider>();
        services.AddScoped<IAutoDetectProvider, AutoDetectProvider>();
        services.Decorate<IAutoDetectProvider, CachedAutoDetectProvider>();
        services.AddScoped<IBypassListProvider, BypassListProvider>();
        services.Decorate<IBypassListProvider, CachedBypassListProvider>();
        services.AddScoped<IBypassLocalProvider, BypassLocalProvider>();
        services.Decorate<IBypassLocalProvider, CachedBypassLocalProvider>();
        services.AddScoped<IConfigUrlProvider, ConfigUrlProvider>();
        services.Decorate<IConfigUrlProvider, CachedConfigUrlProvider>();
        services.AddScoped<IEnabledProvider, EnabledProvider>();
        services.Decorate<IEnabledProvider, CachedEnabledProvider>();
        services.AddScoped<IPasswordProvider, PasswordProvider>();
        services.Decorate<IPasswordProvider, CachedPasswordProvider>();
        services.AddScoped<IConfigUrlEnabledProvider, ConfigUrlEnabledProvider>();
        services.Decorate<IConfigUrlEnabledProvider, CachedConfigUrlEnabledProvider>();
        services.AddScoped<IPortProvider, PortProvider>();
        services.Decorate<IPortProvider, CachedPortProvider>();
        services.AddScoped<IUsernameProvider, UsernameProvider>();
        services.Decorate<IUsernameProvider, CachedUsernameProvider>();
        services.AddScoped<IProxySettingsProvider, ProxySettingsProvider>();
        // Last good known provider setting needs to be added after the real provider
        services.Decorate<IProxySettingsProvider, LastGoodKnownProxySettingsProvider>();
        services.Decorate<IProxySettingsProvider, SimulatedProxySettingsProvider>();
    }
}
