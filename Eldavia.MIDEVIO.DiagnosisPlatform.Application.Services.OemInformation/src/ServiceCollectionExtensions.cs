/*
 * Registers the OEM information service, the checksum service and the conversion and encoding
 * helpers as singletons. OemInformationService also needs IWmiService and ILogger, which must be
 * registered elsewhere for resolution to succeed.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Checksum;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum;

using Microsoft.Extensions.DependencyInjection;

using Thinktecture;
using Thinktecture.Adapters;
using Thinktecture.Text;


namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static void AddOemInformationServices(this IServiceCollection services)
    {
        services.AddSingleton<IConvert, ConvertAdapter>();
        // Registers one ready-made shared instance instead of a type the container builds.
        services.AddSingleton<IEncodingGlobals>(IEncodingGlobals.Instance);
        services.AddSingleton<IChecksumService, ChecksumService>();
        // As a singleton, its cached OEM string lives for the container's lifetime, so WMI is
        // queried once per container.
        services.AddSingleton<IOemInformationService, OemInformationService>();
    }
}
