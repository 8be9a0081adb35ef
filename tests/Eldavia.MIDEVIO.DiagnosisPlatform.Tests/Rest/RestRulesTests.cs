using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Rest;

[Collection("Rest")]
public class RestRulesTests
{
    [Fact]
    public async Task A_request_needs_a_known_key_whose_identity_is_permitted_on_the_controller_and_version()
    {
        var directory = Directory.CreateTempSubdirectory("rest-identities").FullName;
        File.WriteAllText(Path.Combine(directory, "identities.json"), """
            [ { "Id": "0b0c9a8e-54c4-4c55-9b1f-7f3f8d3c1a21", "Name": "limited",
                "Permissions": [ { "Controller": "UpdateServer", "Version": "2.0" }, { "Controller": "FlashInformation", "Version": "1.0" } ] } ]
            """);
        File.WriteAllText(Path.Combine(directory, "registered.json"), """{ "limited-key": "0b0c9a8e-54c4-4c55-9b1f-7f3f8d3c1a21" }""");
        using var factory = new RestApplicationFactory
        {
            Settings =
            {
                ["IdentityServiceOptions:IdentitiesProviderFilePath"] = Path.Combine(directory, "identities.json"),
                ["IdentityServiceOptions:RegistedIdentitiesTableFilePath"] = Path.Combine(directory, "registered.json"),
            },
        };

        Assert.Equal(401, (await factory.GetAsync("/api/v2.0/UpdateServer", apiKey: null)).Status);
        Assert.Equal(401, (await factory.GetAsync("/api/v2.0/UpdateServer", apiKey: "unknown-key")).Status);
        Assert.Equal(401, (await factory.GetAsync("/api/v2.0/UpdateServer", apiKey: RestApplicationFactory.ApiKey)).Status);
        Assert.Equal(200, (await factory.GetAsync("/api/v2.0/UpdateServer", apiKey: "limited-key")).Status);
        Assert.Equal(401, (await factory.GetAsync("/api/v2.0/FlashInformation", apiKey: "limited-key")).Status);
        Assert.Equal(401, (await factory.GetAsync("/api/v2.0/Network", apiKey: "limited-key")).Status);
    }

    [Fact]
    public async Task A_failing_request_gets_the_problem_details_of_its_exception_outside_development()
    {
        using var factory = new RestApplicationFactory
        {
            TestServices = services => services.AddSingleton(InterfaceStub.Of<IRegistryService>((_, _) => throw new RegistryServiceException("registry is gone"))),
        };

        var (status, body, response) = await factory.GetAsync("/api/v2.0/OperatingSystem");

        Assert.Equal(500, status);
        Assert.Equal("application/problem+json", response.Content.Headers.ContentType?.MediaType);
        Assert.Equal("API-003", body.GetProperty("type").GetString());
        Assert.Equal("Registry access error", body.GetProperty("title").GetString());
        Assert.Equal("/api/v2.0/OperatingSystem", body.GetProperty("instance").GetString());
        Assert.DoesNotContain("registry is gone", body.ToString());
    }

    [Fact]
    public void Release_display_names_are_month_and_year_of_the_release_and_null_for_other_forms()
    {
        using var factory = new RestApplicationFactory();
        var mapper = factory.Services.GetRequiredService<IMapperService>();

        ReleaseInformationResponse Map(string? release) => mapper.ConvertModelToResponse<ReleaseInformationModel, ReleaseInformationResponse>(
            new ReleaseInformationModel { ReleaseVersion = release, InstallationDate = new DateTime(2024, 3, 5, 6, 7, 8) });

        var release = Map("24.2.2");
        Assert.Equal("24.2.2", release.Release);
        Assert.Equal("02/2024", release.ReleaseDisplayname);
        Assert.Equal("02/2024 (24.2.2)", release.ReleaseDisplaynameLong);
        Assert.Equal("2024-03-05T06:07:08", release.InstallationDate);
        Assert.Equal("12/2023 (23.12.10)", Map("23.12.10").ReleaseDisplaynameLong);
        foreach (var other in new[] { "24.2", "24.2.2.1", "24.13.1", null })
        {
            Assert.Null(Map(other).ReleaseDisplayname);
            Assert.Null(Map(other).ReleaseDisplaynameLong);
        }
    }

    [Fact]
    public void Product_display_names_follow_product_type_and_platform()
    {
        using var factory = new RestApplicationFactory();
        var mapper = factory.Services.GetRequiredService<IProductMapperService>();

        string? Name(ProductType type, Platform platform) => mapper.CombineToProductResponse(
            new ProductModel { Type = type }, new DeviceInformationModel { Platform = platform })?.DisplayName;

        Assert.Equal("XENTRY Diagnosis Pad", Name(ProductType.XentryDiagnosis, Platform.DiagnosisPad1));
        Assert.Equal("XENTRY Diagnosis Pad 2", Name(ProductType.XentryDiagnosis, Platform.DiagnosisPad2));
        Assert.Equal("XENTRY Diagnosis Pad 5", Name(ProductType.XentryDiagnosis, Platform.DiagnosisPad3));
        Assert.Equal("XENTRY Diagnosis Open Shell", Name(ProductType.XentryDiagnosis, Platform.OpenShell));
        Assert.Equal("XENTRY Diagnosis Pass Thru", Name(ProductType.XentryPassThru, Platform.OpenShell));
        Assert.Null(Name(ProductType.XentryPassThru, Platform.DiagnosisPad1));
        Assert.Null(Name(ProductType.Unknown, Platform.Unknown));

        var product = mapper.CombineToProductResponse(
            new ProductModel { Type = ProductType.XentryPassThru, InstallationTechnology = InstallationTechnology.CustomInstaller, IsBasisSetup = true },
            new DeviceInformationModel { Platform = Platform.OpenShell })!;
        Assert.Equal(Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations.Product.XentryPassThru, product.Type);
        Assert.Equal(Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations.InstallerTechnology.CustomInstaller, product.InstallerTechnology);
        Assert.True(product.Basis);
    }

    [Fact]
    public async Task With_simulation_enabled_the_simulated_values_of_the_identity_come_back()
    {
        using var factory = new RestApplicationFactory { Settings = { ["SimulationServiceOptions:EnableSimulation"] = "true" } };

        var device = (await factory.GetAsync("/api/v2.0/DeviceInformation")).Body;
        Assert.Equal("SIMULATED-PAD", device.GetProperty("systemName").GetString());
        Assert.Equal("XdPad2", device.GetProperty("platform").GetString());
        Assert.Equal("XENTRY Diagnosis Pad 2", (await factory.GetAsync("/api/v2.0/Product")).Body.GetProperty("displayName").GetString());
        Assert.Equal("Light", (await factory.GetAsync("/api/v2.0/UpdateServer")).Body.GetProperty("mode").GetString());
        Assert.Equal("23.6.2", (await factory.GetAsync("/api/v2.0/ReleaseInformation")).Body.GetProperty("release").GetString());
        Assert.Equal("Expired", (await factory.GetAsync("/api/v2.0/XentryLicense")).Body.GetProperty("status").GetString());
    }
}
