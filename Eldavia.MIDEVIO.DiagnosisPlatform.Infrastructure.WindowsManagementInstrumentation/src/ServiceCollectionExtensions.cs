/*
 * Registers WmiService as a singleton IWmiService, so one instance and its logger serve every
 * resolution from the container. LegacyWmiService is not registered here.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        public static void AddWindowsManagementInstrumentationServices(this IServiceCollection services)
        {
            services.AddSingleton<IWmiService, WmiService>();
        }
    }
}
