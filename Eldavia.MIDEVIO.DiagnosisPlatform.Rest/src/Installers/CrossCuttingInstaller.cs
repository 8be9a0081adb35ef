/*
 * Registers the cross-cutting serializers and identity services. The IdentityServiceOptions
 * configuration section is bound onto the identity options, and a missing section leaves those
 * options at their defaults.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Installers;

using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class CrossCuttingInstaller : IInstaller
{
    public void InstallServices(IServiceCollection services, IConfiguration configuration)
    {
        services.AddSerializers();
        services.AddIdentityServices(options => configuration.GetSection("IdentityServiceOptions")
            .Bind(options));
    }
}
