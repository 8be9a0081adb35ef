using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Wrappers.Adapters;

using DotNetWrappers.Microsoft.Win32;
using DotNetWrappers.Microsoft.Win32.Adapters;

using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

/// <summary>
/// Contains extensions methods for the registry.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Only contains instances of other classes and dependencies.")]
public static class ServiceCollectionExtensions
{
		/// <summary>
        /// Adds the registry services to the specified service collection. <seealso cref="IRegistryService"/>
        /// </summary>
        /// <param name="services">
        /// The service collection to which the registry services will be added. 
        /// </param>
        [SupportedOSPlatform("windows")]
        public static void AddRegistryServices(this IServiceCollection services)
        {
				services.AddSingleton<IRegistryService, RegistryService>();
				services.AddSingleton<IRegistryKeyFactory, RegistryKeyFactory>();
				services.AddSingleton<IRegistryPathFactory, RegistryPathFactory>();
				services.AddSingleton<IRegistryValueFactory, RegistryValueFactory>();
				services.AddSingleton<IRegistryKeyGlobals, RegistryKeyGlobals>();
				services.AddSingleton<IConvertGlobals, ConvertGlobals>();
		}
}
