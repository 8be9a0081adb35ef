/*
 * Outside development, adds an exception handler at order 1 that turns any unhandled exception
 * into a problem response. The handler takes the exception and the request path from the exception
 * path feature. It passes them to the problem details service and writes the result as the
 * response.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services.ExceptionHandler;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using static Microsoft.AspNetCore.Http.Results;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators
{
    public class ExceptionHandlerConfigurator : IConfigurator
    {
        public int OrderNumber => 1;

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IConfiguration configuration)
        {
            if (!env.IsDevelopment())
            {
                app.UseExceptionHandler(b => b.Run(async context =>
                {
                    var problemDetailsService = context.RequestServices.GetService<IProblemDetailsService>();

                    // If the service is not registered, nothing is written to the response.
                    if (problemDetailsService is not null)
                    {
                        var exception = context.Features.Get<IExceptionHandlerPathFeature>();

                        // The status of the response comes from the details, which is always 500.
                        await Problem(problemDetailsService.Get(exception))
                            .ExecuteAsync(context);
                    }
                }));
            }
        }
    }
}
