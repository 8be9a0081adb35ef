using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Ntp;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Udp;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Ntp;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Udp;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network;

/// <summary>
/// The service collection extensions for services in this project.
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// This method adds the <see cref="INetworkInformationService"/> to dependency injection. It also configures the options provided by the application setup.
    /// </summary>
    /// <param name="services">The <see cref="IServiceCollection"/>.</param>
    /// <param name="options">The configuration options.</param>
    public static void AddNetworkInformationServices(this IServiceCollection services, Action<NetworkServiceOptions> options)
    {
        if (options is null)
        {
            throw new ArgumentNullException(nameof(options), $"No options for {nameof(NetworkServiceOptions)} were provided.");
        }

        services.Configure(options);
        services.AddScoped<IUdpClientFactory, UdpClientFactory>();
        services.AddScoped<INtpService, NtpService>();
        services.AddScoped<INetworkInformationService, NetworkInformationService>();
    }
}
