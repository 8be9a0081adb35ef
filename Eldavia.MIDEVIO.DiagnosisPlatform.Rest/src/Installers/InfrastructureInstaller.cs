/*
 * Registers the infrastructure adapters for the filesystem, registry, Windows sessions and WMI,
 * plus the Hpsk services, whose options come from configuration.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class InfrastructureInstaller : IInstaller
{
    /// <summary>
    /// Restricts the method to Windows for the platform-compatibility analyzer, which warns any
    /// caller outside a Windows-guarded context.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        services.AddFilesystemServices();
        // Hpsk options are read from the StartkeyServiceOptions section. That key, not the Hpsk
        // name, is the one that must appear in configuration.
        services.AddHpskServices(options => configuration.GetSection("StartkeyServiceOptions")
            .Bind(options));
        services.AddRegistryServices();
        services.AddWindowsSessionServices();
        services.AddWindowsManagementInstrumentationServices();
    }
}
