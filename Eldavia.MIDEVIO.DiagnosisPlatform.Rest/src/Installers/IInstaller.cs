using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

public interface IInstaller
{
    /// <summary>
    ///     With this the services of Rest will be installed
    /// </summary>
    /// <param name="services">The services</param>
    /// <param name="configuration">The configuration</param>
    void InstallServices(IServiceCollection services, IConfiguration configuration);
}
