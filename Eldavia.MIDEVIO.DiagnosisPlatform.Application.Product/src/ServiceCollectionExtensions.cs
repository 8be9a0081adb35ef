/*
 * Registers the product providers as scoped services and wraps each one in a decorator, so
 * resolving an interface yields the decorator around the registry-based implementation.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers.Cached;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers.Simulated;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product
{
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        public static void AddProductServices(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddScoped<IBasisSetupProvider, BasisSetupProvider>();
            // Decorate must come after the matching AddScoped; it replaces that registration, so
            // the cached wrapper receives the plain provider as its inner instance.
            services.Decorate<IBasisSetupProvider, CachedBasisSetupProvider>();

            services.AddScoped<IInstallationTechnologyProvider, InstallationTechnologyProvider>();
            services.Decorate<IInstallationTechnologyProvider, CachedInstallationTechnologyProvider>();

            services.AddScoped<IProductTypeProvider, ProductTypeProvider>();
            services.Decorate<IProductTypeProvider, CachedProductTypeProvider>();

            services.AddScoped<IProductProvider, ProductProvider>();
            // ProductProvider gets the cached sub-providers registered above and is itself
            // wrapped, so simulation data, when present, takes precedence over the assembled
            // model.
            services.Decorate<IProductProvider, SimulatedProductProvider>();
        }
    }
}
