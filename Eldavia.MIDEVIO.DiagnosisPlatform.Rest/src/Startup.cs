using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using WindowsHost;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest;

/// <summary>
/// Registers the services of every installer and builds the request pipeline of every configurator in this assembly.
/// </summary>
public class Startup
{
    private readonly IConfiguration _configuration;

    /// <summary>
    /// Initializes a new instance of the <see cref="Startup"/> class.
    /// </summary>
    /// <param name="configuration">The configuration</param>
    public Startup(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// Installs the services. Without Windows, the stand-in of the Windows host answers registry, WMI and session calls
    /// from the host data file named in the settings.
    /// </summary>
    /// <param name="services">The services</param>
    public void ConfigureServices(IServiceCollection services)
    {
        services.InstallServicesInAssembly(_configuration);

        if (!System.OperatingSystem.IsWindows())
        {
            services.AddWindowsHostStandIn(_configuration["WindowsHostStandIn:HostDataFilePath"]!);
        }
    }

    /// <summary>
    /// Builds the request pipeline.
    /// </summary>
    /// <param name="app">The application builder</param>
    /// <param name="env">The web host environment</param>
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
    {
        app.ConfigureServicesInAssembly(env, _configuration);
    }
}
