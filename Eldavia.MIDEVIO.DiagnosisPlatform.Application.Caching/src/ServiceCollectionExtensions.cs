/*
 * Registers the caching service and the clock it reads as singletons, so one cache dictionary is
 * shared for the container's lifetime.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Thinktecture;
using Thinktecture.Adapters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching
{
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        public static void AddCachingServices(this IServiceCollection services)
        {
            services.AddSingleton<ICachingService, CachingService>();
            services.AddSingleton<IDateTimeGlobals, DateTimeGlobals>();
        }
    }
}
