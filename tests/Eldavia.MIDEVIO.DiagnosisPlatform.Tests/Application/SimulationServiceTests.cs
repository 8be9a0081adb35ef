using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Simulation files per identity, read through a provider's Simulated decorator: the file's model when simulation is
/// enabled and the caller's identity has one, else the host's value.
/// </summary>
public sealed class SimulationServiceTests : IDisposable
{
    private readonly string _basePath = Directory.CreateTempSubdirectory("simulation").FullName;

    private sealed class Identity(IdentityDto? identity) : IIdentityService
    {
        public IdentityDto CurrentIdentity => identity!;

        public void SetIdentityByApiKey(string apiKey) => throw new NotSupportedException();
    }

    public void Dispose() => Directory.Delete(_basePath, true);

    private ProductType SimulatedProductType(bool enabled, Guid? identity)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddCachingServices();
        services.AddSerializers();
        services.AddFilesystemServices();
        services.AddSingleton<IRegistryService>(new ModuleTestFakes.Registry());
        services.AddSingleton<IIdentityService>(new Identity(identity is null ? null : new() { Id = identity.Value }));
        services.AddSimulationServices(o => new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["EnableSimulation"] = enabled.ToString(),
                ["BasePath"] = _basePath,
            })
            .Build()
            .Bind(o));
        services.AddProductServices(new ConfigurationBuilder().Build());
        using var provider = services.BuildServiceProvider();

        return provider.GetRequiredService<IProductProvider>().Value.Type;
    }

    [Fact]
    public void SimulationFile_IsUsedOnlyWhenEnabledForAnIdentityThatHasOne()
    {
        var simulated = Guid.NewGuid();
        var corrupt = Guid.NewGuid();
        Directory.CreateDirectory(Path.Combine(_basePath, simulated.ToString()));
        File.WriteAllText(Path.Combine(_basePath, simulated.ToString(), "ProductModel.json"), "{\"Type\":2,\"IsBasisSetup\":true}");
        Directory.CreateDirectory(Path.Combine(_basePath, corrupt.ToString()));
        File.WriteAllText(Path.Combine(_basePath, corrupt.ToString(), "ProductModel.json"), "{\"Type\":");

        Assert.Equal(ProductType.XentryPassThru, SimulatedProductType(true, simulated));
        Assert.Equal(ProductType.Unknown, SimulatedProductType(false, simulated));
        Assert.Equal(ProductType.Unknown, SimulatedProductType(true, Guid.NewGuid()));
        Assert.Equal(ProductType.Unknown, SimulatedProductType(true, corrupt));
        Assert.Equal(ProductType.Unknown, SimulatedProductType(true, null));
    }
}
