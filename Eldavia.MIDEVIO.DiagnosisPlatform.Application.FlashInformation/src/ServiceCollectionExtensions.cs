/*
 * Registers the flash information options and providers with the dependency injection container.
 * Each provider is added as scoped and then wrapped by a decorator, so anything resolving the
 * interface receives the decorator with the real provider inside.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers.Simulated;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation;

[ExcludeFromCodeCoverage(Justification = "No logic to test.")]
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddFlashInformationServices(this IServiceCollection services,
        Action<FlashInformationProviderOptions> options)
    {
        // Since options are required for the provider to work, we enforce it to be validated at startup
        // to avoid failures at runtime.
        if (options is null)
        {
            throw new ArgumentNullException(
                nameof(options),
                $"No options for {nameof(FlashInformationProviderOptions)} were provided.");
        }

        // Binds the caller's delegate so that IOptions<FlashInformationProviderOptions> supplies
        // its values to the XD and SD limit providers.
        services.Configure(options);

        services.AddScoped<IXdLimitProvider, XdLimitProvider>();
        // Decorate must come after the registration it wraps, so these pairs keep their order.
        services.Decorate<IXdLimitProvider, CachedXdLimitProvider>();

        services.AddScoped<ISdLimitProvider, SdLimitProvider>();
        services.Decorate<ISdLimitProvider, CachedSdLimitProvider>();

        services.AddScoped<IFlashInformationProvider, FlashInformationProvider>();
        // A resolved IFlashInformationProvider is therefore the simulated decorator around
        // FlashInformationProvider, which in turn receives the cached XD and SD providers.
        services.Decorate<IFlashInformationProvider, SimulatedFlashInformationProvider>();

        return services;
    }
}
