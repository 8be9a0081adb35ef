using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

public sealed class ImageInformationTests : IDisposable
{
    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_directory, true);

    private Task<Domain.Models.ImageInformationModel> Read(string? assetTag, ProductType product = ProductType.Unknown)
    {
        var services = DeviceInformationTests.Host(new() { [DeviceInformationTests.AssetTag] = assetTag, ["ProductType"] = product }, _directory);
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ImageVersionFilepath"] = Path.Combine(_directory, "image.txt"),
            ["RecoveryImageVersionFilepath"] = Path.Combine(_directory, "recovery.txt"),
        }).Build();
        services.AddImageInformationServices(configuration.Bind);
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<DiagnosisPlatformApplicationMediatrEntryPoint>());
        return services.BuildServiceProvider().GetRequiredService<IMediator>().Send(new GetImageInformationQuery());
    }

    [Fact]
    public async Task Image_versions_are_read_only_on_pads()
    {
        File.WriteAllLines(Path.Combine(_directory, "image.txt"), ["Image", "25.03.1", "build"]);

        var withoutRecoveryFile = await Read("Daimler-XDPad");
        Assert.Equal(("25.03.1", "25.03.1"), (withoutRecoveryFile.Version, withoutRecoveryFile.RecoveryVersion));

        File.WriteAllLines(Path.Combine(_directory, "recovery.txt"), ["24.12.0", "other"]);
        foreach (var pad in new[] { "Daimler-XDPad", "Daimler-XDPad2", "MB-XDPad5" })
        {
            var image = await Read(pad);
            Assert.Equal(("25.03.1", "24.12.0"), (image.Version, image.RecoveryVersion));
        }

        var openShell = await Read("Other", ProductType.XentryDiagnosis);
        Assert.Equal((null, null), (openShell.Version, openShell.RecoveryVersion));
    }
}
