/*
 * Runs first, at order 0. In development it adds the developer exception page; otherwise it adds
 * HSTS.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators
{
    public class DevelopmentConfigurator : IConfigurator
    {
        /// <summary>
        /// Zero places this before the exception handler, which has order 1.
        /// </summary>
        public int OrderNumber => 0;

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IConfiguration configuration)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseHsts();
            }
        }
    }
}
