using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService;

/// <summary>
/// The service collection extensions for services in this project.
/// </summary>
[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Adds the <see cref="IHttpClientService"/> to dependency injection.
    /// </summary>
    /// <param name="services">The <see cref="IServiceCollection"/>.</param>
    public static void AddHttpClientServices(this IServiceCollection services)
    {
        services.AddScoped<IHttpClientService, HttpClientService>();
    }
}
