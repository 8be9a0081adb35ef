/*
 * Registers the image information pipeline for dependency injection: the options, the platform
 * check, the two version providers and the image information provider, each provider wrapped by a
 * decorator. Resolving the image information interface yields the simulated decorator around
 * ImageInformationProvider. That provider in turn receives the cached decorators around the
 * recovery and version providers.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers.Simulated;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation;

/// <summary>
/// Extensions for service collection
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Add services for accessing image information source.
    /// </summary>
    /// <returns>Collection of services that can be injected</returns>
    public static IServiceCollection AddImageInformationServices(this IServiceCollection services,
        Action<ImageInformationProviderOptions> options)
    {
        // Fails at registration time rather than registering options that were never configured.
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options), $"No options for {nameof(ImageInformationProviderOptions)} were provided.");
        }

        services.Configure(options);

        services.AddScoped<IPlatformService, PlatformService>();
        
        services.AddScoped<IRecoveryVersionProvider, RecoveryVersionProvider>();
        // Each Decorate call must follow its matching AddScoped, because it wraps the registration
        // already present for that interface. The decorator then receives the inner implementation
        // through its constructor.
        services.Decorate<IRecoveryVersionProvider, CachedRecoveryVersionProvider>();
        
        services.AddScoped<IVersionProvider, VersionProvider>();
        services.Decorate<IVersionProvider, CachedVersionProvider>();
        
        services.AddScoped<IImageInformationProvider, ImageInformationProvider>();
        services.Decorate<IImageInformationProvider, SimulatedImageInformationProvider>();

        return services;
    }
}
