/*
 * Registers the identification services on a DI container and binds the options callback. Both
 * file-backed providers are singletons, so each file is read at most once per container.
 * IdentityService is scoped, so each scope holds its own current identity.
 */
using System;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Options;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static void AddIdentityServices(this IServiceCollection services, Action<IdentityServiceOptions> options)
    {
        // A null callback is rejected here with a message that names the options type.
        if (options == null)
        {
            throw new ArgumentNullException(paramName: nameof(options),
                message: "No options for IdentityServiceOptions were provided.");
        }

        services.Configure(options);
        services.AddScoped<IIdentityService, IdentityService>();
        services.AddSingleton<IIdentitiesProvider, IdentitiesProvider>();
        services.AddSingleton<IRegisterdIdentitiesProvider, RegisterdIdentitiesProvider>();
    }
}
