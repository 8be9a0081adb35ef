/*
 * Registers the REST host's application-layer services with the dependency-injection container,
 * one extension call per feature area. Calls that take a lambda bind a named configuration section
 * onto that feature's options object. Product services receive the whole configuration, and the
 * other calls take no settings. Nothing calls this class directly: InstallServicesInAssembly finds
 * and runs it along with the other installers.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class ApplicationInstaller : IInstaller
{
    /// <summary>
    /// Restricts the method to Windows for the platform-compatibility analyzer. A caller that is
    /// not itself Windows-restricted or guarded by a platform check gets a warning.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        // If two of these extensions register the same service type, resolving a single instance
        // returns the later registration. Reordering these calls can therefore change which
        // implementation is used.
        services.AddCachingServices();
        services.AddLoggingServices();
        // GetSection never returns null. When a section such as SimulationServiceOptions is
        // absent, Bind finds no keys and leaves every option at its default. A misspelled section
        // name therefore fails silently instead of at startup, and the same holds for every
        // section bound below.
        services.AddSimulationServices(options => configuration.GetSection("SimulationServiceOptions")
            .Bind(options));
        services.AddNetworkInformationServices(options => configuration.GetSection("NetworkServiceOptions")
            .Bind(options));
        services.AddOemInformationServices();
        services.AddZbusServices(options => configuration.GetSection("ZbusServiceOptions")
            .Bind(options));
        services.AddHttpClientServices();
        services.AddDeviceInformationServices(options => configuration.GetSection("DeviceInformationProviderOptions")
            .Bind(options));
        services.AddFlashInformationServices(options => configuration.GetSection("FlashInformationProviderOptions")
            .Bind(options));
        services.AddImageInformationServices(options => configuration.GetSection("ImageInformationProviderOptions")
            .Bind(options));
        services.AddNetworkServices();
        services.AddOperatingSystemServices();
        // Unlike its neighbours, product registration gets the whole configuration and reads
        // whatever keys it needs itself.
        services.AddProductServices(configuration);
        services.AddProxyServices();
        services.AddProxySettingsServices(options => configuration.GetSection("ProxySettingsProviderOptions")
            .Bind(options));
        services.AddReleaseInformationServices(options => configuration.GetSection("ReleaseInformationProviderOptions")
            .Bind(options));
        services.AddUpdateServerServices(options => configuration.GetSection("UpdateServerProviderOptions")
            .Bind(options));
        // The key must match the configuration file exactly. This one ends in ServiceOptions, not
        // the ProviderOptions suffix used by the sections just above.
        services.AddVehicleNetworkSettingsServices(options =>
            configuration.GetSection("VehicleNetworkSettingsServiceOptions")
                .Bind(options));
        services.AddXentryLicenseServices();
    }
}
