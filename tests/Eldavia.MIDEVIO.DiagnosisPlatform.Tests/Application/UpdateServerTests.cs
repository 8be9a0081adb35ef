using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The update server mode and address from the update server's JSON configuration file.
/// </summary>
public sealed class UpdateServerTests : IDisposable
{
    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_directory, true);

    private Task<UpdateServerModel> Send(string? json)
    {
        var file = Path.Combine(_directory, "xus.json");
        if (json is null) File.Delete(file); else File.WriteAllText(file, json);

        var services = new ServiceCollection().AddLogging();
        services.AddFilesystemServices();
        services.AddCachingServices();
        services.AddSingleton(InterfaceStub.Of<ISimulationService>((_, _) => null));
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["UpdateServerConfigurationFile"] = file }).Build();
        services.AddUpdateServerServices(configuration.Bind);
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<DiagnosisPlatformApplicationMediatrEntryPoint>());
        return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IMediator>()
            .Send(new GetUpdateServerQuery());
    }

    [Fact]
    public async Task Mode_and_address_are_read_from_the_json_file()
    {
        var retail = await Send("""{ "local": { "mode": 1, "remoteip": "rds.workshop.local" } }""");
        Assert.Equal(UpdateServerMode.RetailDataStorage, retail.Mode);
        Assert.Equal("rds.workshop.local", retail.Address);

        var light = await Send("""{ "local": { "mode": "2", "remoteip": "rds.workshop.local" } }""");
        Assert.Equal(UpdateServerMode.Light, light.Mode);
        Assert.Equal("127.0.0.1", light.Address);

        var deactivated = await Send("""{ "local": { "mode": 0, "remoteip": "rds.workshop.local" } }""");
        Assert.Equal(UpdateServerMode.Deactived, deactivated.Mode);
        Assert.Null(deactivated.Address);

        var usb = await Send("""{ "local": { "mode": 4, "remoteip": "rds.workshop.local" } }""");
        Assert.Equal(UpdateServerMode.LightUsb, usb.Mode);
        Assert.Null(usb.Address);

        Assert.Equal(UpdateServerMode.Unknown, (await Send("""{ "local": { "mode": 7 } }""")).Mode);
        Assert.Equal(UpdateServerMode.Unknown, (await Send("""{ "local": { } }""")).Mode);
        var missing = await Send(null);
        Assert.Equal(UpdateServerMode.Unknown, missing.Mode);
        Assert.Null(missing.Address);
    }
}
