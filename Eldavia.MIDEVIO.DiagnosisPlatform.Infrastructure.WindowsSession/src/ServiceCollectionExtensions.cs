using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession
{
    /// <summary>
    /// Contains extension methods for <see cref="IServiceCollection"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adds the services of the Windows session. <seealso cref="IWindowsSessionService"/>
        /// </summary>
        /// <param name="services">The service collection.</param>
        /// <returns>The service collection.</returns>
        public static IServiceCollection AddWindowsSessionServices(this IServiceCollection services)
        {
            return services.AddSingleton<IWindowsSessionService, WindowsSessionService>();
        }
    }
}
