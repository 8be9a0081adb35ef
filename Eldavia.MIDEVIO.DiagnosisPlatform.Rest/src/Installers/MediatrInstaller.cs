/*
 * Registers MediatR handlers from each application feature assembly, with one AddMediatR call per
 * feature. Each call reaches an assembly through that feature's
 * DiagnosisPlatformApplicationMediatrEntryPoint type and scans it for handlers. A feature whose
 * requests must be sent through MediatR needs its own block here. For a feature left out, sending
 * its requests fails because no handler is found.
 */
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class MediatrInstaller : IInstaller
{
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        // The marker type serves only to reach its assembly through GetTypeInfo().Assembly. Any
        // other type from the same assembly would select the same handlers.
        services.AddMediatR(cfg =>
        {
            // Every feature's marker type has the same name, so the namespace prefix alone picks
            // the assembly. A block copied without changing the prefix scans the same assembly
            // again.
            cfg.RegisterServicesFromAssemblies(typeof(Application.DeviceInformation
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.FlashInformation
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            // This block spells the namespace starting from DiagnosisPlatform rather than
            // Application. Both forms resolve to the Application namespace under
            // Eldavia.MIDEVIO.DiagnosisPlatform.
            cfg.RegisterServicesFromAssemblies(typeof(DiagnosisPlatform.Application.ImageInformation
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.Logging
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.Network
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.OperatingSystem
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.Product
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.Proxy
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.ProxySettings
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.ReleaseInformation
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.UpdateServer
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.VehicleNetworkSettings
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });

        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblies(typeof(Application.XentryLicense
                    .DiagnosisPlatformApplicationMediatrEntryPoint)
                .GetTypeInfo().Assembly);
        });
    }
}
