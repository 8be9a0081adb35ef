/*
 * Registers API versioning so that a request without a version is served by the default version,
 * 1.0. Responses also carry headers listing the supported versions.
 */
using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers
{
	[ExcludeFromCodeCoverage]
	public class ApiVersioningInstaller : IInstaller
	{
		public void InstallServices(IServiceCollection services, IConfiguration configuration)
		{
			services.AddApiVersioning(options =>
			{
				options.AssumeDefaultVersionWhenUnspecified = true;
				options.DefaultApiVersion = ApiVersion.Default;
				options.ReportApiVersions = true;
			});
		}
	}
}
