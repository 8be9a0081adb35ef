/*
 * Finds and runs every installer in the host assembly. Adding a new public, non-abstract
 * IInstaller class there is enough to have it run at startup.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public static class InstallerExtensions
{
    public static void InstallServicesInAssembly(this IServiceCollection services, IConfiguration configuration)
    {
        // Only public types of the assembly containing Startup are scanned.
        // Activator.CreateInstance needs a public parameterless constructor and throws without
        // one. Installers run in the order ExportedTypes returns them, which this code does not
        // set.
        typeof(Startup)
            .Assembly
            .ExportedTypes
            .Where(x => typeof(IInstaller).IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract)
            .Select(Activator.CreateInstance).Cast<IInstaller>()
            .ToList()
            .ForEach(installer => installer.InstallServices(services, configuration));
    }
}
