/*
 * Finds every concrete exported IConfigurator in the Startup assembly and creates each through a
 * parameterless constructor, which each one therefore needs. It then runs them in ascending
 * OrderNumber, so the middleware pipeline is built in a fixed order.
 */
using System.Linq;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare.Configurators
{
	public static class ConfiguratorExtensions
	{
		public static void ConfigureServicesInAssembly(this IApplicationBuilder app, IWebHostEnvironment env, IConfiguration configuration)
		{
			typeof(Startup).Assembly.ExportedTypes
				.Where(x => typeof(IConfigurator).IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract)
				.Select(x => System.Activator.CreateInstance(x)!)
				.Cast<IConfigurator>()
				.OrderBy(config => config.OrderNumber)
				.ToList()
				.ForEach(configurator => configurator.Configure(app, env, configuration));
		}
	}
}
