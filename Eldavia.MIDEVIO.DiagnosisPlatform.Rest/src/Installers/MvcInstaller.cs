/*
 * Configures MVC to route without endpoint routing and makes JSON serialization use enum names.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class MvcInstaller : IInstaller
{
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        // Turning EnableEndpointRouting off lets the pipeline use UseMvc-style routing instead of
        // endpoint routing.
        services.AddMvc(options => { options.EnableEndpointRouting = false; }).AddJsonOptions(options =>
        {
            // Enums are written as their member names, so a member named Ready becomes the string
            // Ready, and incoming JSON may use names as well.
            var converter = new JsonStringEnumConverter();
            options.JsonSerializerOptions.Converters.Add(converter);
        });
    }
}
