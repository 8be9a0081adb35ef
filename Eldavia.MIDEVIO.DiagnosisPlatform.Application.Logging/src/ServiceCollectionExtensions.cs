/*
 * Registers CqrsLoggingBehaviour as an open generic MediatR pipeline behaviour, so the container
 * closes it over each request/response pair and creates one instance per DI scope.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging.Behaviours;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Logging;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static void AddLoggingServices(this IServiceCollection services)
    {
        services.AddScoped(typeof(IPipelineBehavior<,>), typeof(CqrsLoggingBehaviour<,>));
    }
}
