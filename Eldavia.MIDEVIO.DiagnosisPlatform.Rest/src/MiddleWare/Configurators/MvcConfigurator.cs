/*
 * Runs last, at order 3: it adds static files, then routing, then MVC. A request for a static file
 * is therefore answered before routing or controllers see it.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators
{
    public class MvcConfigurator : IConfigurator
    {
        public int OrderNumber => 3;

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IConfiguration configuration)
        {
            app.UseStaticFiles();
            app.UseRouting();
            app.UseMvc();
        }
    }
}
