using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Options;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk;

/// <summary>
/// Contains extension methods for <see cref="IServiceCollection"/>.
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Adds all necessary services for the Hpsk Api.
    /// </summary>
    /// <param name="services"> The service collection.</param>
    /// <param name="options">Options for the <see cref="IStartkeyService"/>.</param>
    /// <returns>Returns an updated instance of <see cref="IServiceCollection"/>.</returns>
    /// <exception cref="ArgumentNullException"> Thrown if there were no options for the IStartkeyService.</exception>
    public static IServiceCollection AddHpskServices(this IServiceCollection services, Action<StartkeyServiceOptions>? options)
    {
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options), "No options for IStartkeyService were provided.");
        }

        _ = services
            .Configure(options)
            .AddSingleton<IStartkeyService, StartkeyService>();

        return services;
    }
}
