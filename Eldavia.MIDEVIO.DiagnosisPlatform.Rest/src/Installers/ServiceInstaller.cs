/*
 * Registers the REST layer's mapping and problem-details services as singletons.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

public class ServiceInstaller : IInstaller
{
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        // A singleton is created once and shared by every request. These implementations must
        // therefore tolerate concurrent calls and must not depend on scoped services such as
        // ApplicationDbContext.
        services.AddSingleton<IMapperService, MapperService>();
        services.AddSingleton<IProductMapperService, ProductMapperService>();

        services.AddSingleton<IProblemDetailsFactory, ProblemDetailsFactory>();
        services.AddSingleton<IProblemDetailsService, ProblemDetailsService>();
    }
}
