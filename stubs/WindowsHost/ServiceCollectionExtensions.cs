// Stand-in of the Windows host, for machines without Windows: registers the registry, WMI, the
// active session, the host's name and version as answered from one host data file, and the PAC
// evaluation, over the real registrations.
using DotNetWrappers.Microsoft.Win32;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Thinktecture;

namespace WindowsHost;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Replaces the registrations of <see cref="IRegistryKeyGlobals"/>, <see cref="IWmiService"/>,
    /// <see cref="IWindowsSessionService"/> and <see cref="IEnvironment"/> by stand-ins answering from the
    /// host data file, and <see cref="IProxyPacResolver"/> by one running PAC scripts without WinHTTP;
    /// call it after the real Add...Services calls. The file is read when one of them is first resolved.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="hostDataFilePath">The path of the host data file (JSON).</param>
    /// <returns>The service collection.</returns>
    public static IServiceCollection AddWindowsHostStandIn(this IServiceCollection services, string hostDataFilePath)
    {
        services.RemoveAll<IRegistryKeyGlobals>();
        services.RemoveAll<IWmiService>();
        services.RemoveAll<IWindowsSessionService>();
        services.RemoveAll<IEnvironment>();
        services.RemoveAll<IProxyPacResolver>();

        services.RemoveAll<HostData>();
        services.AddSingleton(_ => HostData.Load(hostDataFilePath));
        services.AddSingleton<IRegistryKeyGlobals, HostRegistryKeyGlobals>();
        services.AddSingleton<IWmiService, HostWmiService>();
        services.AddSingleton<IWindowsSessionService, HostWindowsSessionService>();
        services.AddSingleton<IEnvironment, HostEnvironment>();
        services.AddScoped<IProxyPacResolver, HostProxyPacResolver>();

        return services;
    }
}
