/*
 * Registers the vehicle network settings services in a dependency injection container: the
 * caller's options delegate, text conversion and encoding adapters, RSA decryption, LAN and Wi-Fi
 * settings encrypters, and the LAN and Wi-Fi settings providers. Both provider interfaces are
 * decorated after their base registration, so consumers resolve a wrapper rather than the base
 * provider.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers.Simulated;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Options;
using Microsoft.Extensions.DependencyInjection;
using Thinktecture;
using Thinktecture.Adapters;
using Thinktecture.Text;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Platform analyzers warn when this is called from code not guarded for Windows.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static void AddVehicleNetworkSettingsServices(this IServiceCollection services, Action<VehicleNetworkSettingsServiceOptions> options)
    {
        // Throws before anything is registered, so a failed call leaves the collection unchanged.
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options), $"No options for {nameof(VehicleNetworkSettingsServiceOptions)} were provided.");
        }

        // Binds the delegate to the options system, so services read the configured values through
        // IOptions of this options type.
        _ = services.Configure(options);

        _ = services.AddSingleton<IConvert, ConvertAdapter>();
        _ = services.AddSingleton<IEncoding>(IEncodingGlobals.Instance.Default);

        // Any service that takes an RSAEncryptionPadding receives OAEP with SHA-1.
        _ = services.AddSingleton(RSAEncryptionPadding.OaepSHA1);
        _ = services.AddScoped<IDecryptionService, CustomDecryptionService>();

        _ = services.AddScoped<IVehicleNetworkSettingsService, VehicleNetworkSettingsService>();

        _ = services.AddSingleton<IEncryptionServiceFactory, EncryptionServiceFactory>();
        _ = services.AddScoped<IVehicleLanSettingsEncrypter, VehicleLanSettingsEncrypter>();
        _ = services.AddScoped<IVehicleWifiSettingsEncrypter, VehicleWifiSettingsEncrypter>();

        _ = services.AddScoped<IVehicleLanSettingsProvider, VehicleLanSettingsProvider>();
        // Each Decorate needs the AddScoped registration above it to exist, and the order of the
        // Decorate calls sets which wrapper sits outermost.
        _ = services.Decorate<IVehicleLanSettingsProvider, CachedVehicleLanSettingsProvider>();
        _ = services.Decorate<IVehicleLanSettingsProvider, SimulatedVehicleLanSettingsProvider>();

        _ = services.AddScoped<IVehicleWifiSettingsProvider, VehicleWifiSettingsProvider>();
        _ = services.Decorate<IVehicleWifiSettingsProvider, SimulatedVehicleWifiSettingsProvider>();
    }
}
