/*
 * Registers the service in dependency injection: the options delegate is bound, HTTP client
 * factory support is added, and ZbusService is registered once per scope.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Options;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static void AddZbusServices(this IServiceCollection services, Action<ZbusServiceOptions>? options)
    {
        // A null delegate fails here, at registration time, rather than leaving the options
        // unconfigured until the service first reads them.
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options), "No options for ZbusServiceOptions were provided.");
        }

        services.Configure(options);
        services.AddHttpClient();
        services.AddScoped<IZbusService, ZbusService>();
    }
}
