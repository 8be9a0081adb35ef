/*
 * Registers the JSON and XML serializers as singletons in a dependency injection container. It
 * returns the same collection so registrations can be chained.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddSerializers(this IServiceCollection services)
    {
        // One shared instance per interface is enough, since both classes hold only constants.
        services.AddSingleton<IJsonSerializer, JsonSerializer>();
        services.AddSingleton<IXmlSerializer, XmlSerializer>();

        return services;
    }
}
