/*
 * Serves Swagger documents as YAML and adds a UI entry for each API version found by reflection.
 * The versions come from every exported type named ApiRoutes in the contracts assembly that has a
 * Version field. That field's value fills both the document path and the UI label.
 */
using System.Linq;
using System.Reflection;

using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators
{
    public class SwaggerConfigurator : IConfigurator
    {
        public int OrderNumber => 2;

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IConfiguration configuration)
        {
            var versions = typeof(ApiDefinitions).Assembly.ExportedTypes
                .Where(x => x.Name.Equals("ApiRoutes") && x.GetField("Version") != null) // Get all classes called ApiRoutes that has a string field called Version (ApiRoutes.v*)
                .Select(x => x.GetField("Version")!.GetValue(null) as string) // Get the constant field called Version and gets its value.
                .ToList()!;

            app.UseSwagger(options =>
            {
                options.RouteTemplate = "swagger/{documentName}/swagger.yaml";
            });
            app.UseSwaggerUI(option =>
            {
                // Example: a Version of "2.0" gives /swagger/v2.0/swagger.yaml, which resolves
                // only if a document named v2.0 exists.
                versions.ForEach(version => option.SwaggerEndpoint($"/swagger/v{version}/swagger.yaml", $"Diagnosis Platform API v{version}"));
            });
        }
    }
}
