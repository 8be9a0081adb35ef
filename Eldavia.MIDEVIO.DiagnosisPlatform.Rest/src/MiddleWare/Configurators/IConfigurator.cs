using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators;

/// <summary>
///     An interface for configuring the application
/// </summary>
public interface IConfigurator
{
    public int OrderNumber { get; }

    /// <summary>
    ///     With these configuration elements dedicated services can be initialized after the dependency injection container has been
    ///     constructed.
    ///     This separation of concerns is necessary because some services may need to use the DI container itself to resolve
    ///     other dependencies.
    /// </summary>
    /// <param name="app">The application builder</param>
    /// <param name="env">The web host environment</param>
    /// <param name="configuration">The configuration</param>
    void Configure(IApplicationBuilder app, IWebHostEnvironment env, IConfiguration configuration);
}
