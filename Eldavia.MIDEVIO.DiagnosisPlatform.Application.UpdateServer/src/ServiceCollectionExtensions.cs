using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers.Simulated;

using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer;

/// <summary>Contains methods used to register the services.</summary>
[ExcludeFromCodeCoverage(Justification = "Service registration")]
public static class ServiceCollectionExtensions
{
  /// <summary>Registers the update server services.</summary>
  /// <param name="services">The <see cref="IServiceCollection" /> to add the services to.</param>
  /// <param name="options">Options used to pass the update server provider configuration.</param>
  /// <returns>An <see cref="IServiceCollection" /> that can be used to further configure services.</returns>
  public static IServiceCollection AddUpdateServerServices(
    this IServiceCollection services,
    Action<UpdateServerProviderOptions> options)
  {
    if (options == null)
    {
      throw new ArgumentNullException(
        nameof(options),
        $"No {nameof(options)} for {nameof(UpdateServerProviderOptions)} were provided.");
    }

    services.Configure(options);

    // UpdateServerAdressProvider
    services
      .AddScoped<IUpdateServerAddressProvider, UpdateServerAddressProvider>()
      .Decorate<IUpdateServerAddressProvider, CachedUpdateServerAddressProvider>();

    // UpdateServerModeProvider
    services
      .AddScoped<IUpdateServerModeProvider, UpdateServerModeProvider>()
      .Decorate<IUpdateServerModeProvider, CachedUpdateServerModeProvider>();

    // UpdateServerProvider
    services
      .AddScoped<IUpdateServerProvider, UpdateServerProvider>()
      .Decorate<IUpdateServerProvider, SimulatedUpdateServerProvider>();

    return services;
  }
}
