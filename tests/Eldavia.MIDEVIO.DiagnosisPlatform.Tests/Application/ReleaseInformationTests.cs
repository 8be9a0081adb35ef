using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The release information: read from the registry or from the update information file depending on the
/// installation technology, and the update bits of the start key.
/// </summary>
public sealed class ReleaseInformationTests : IDisposable
{
    private const string Framework = @"HKLM\Software\WOW6432Node\Mercedes-Benz\Installation Framework";

    private const string UpdateInformation = """
        <updateInformation version="1.0">
          <releases>
            <release status="inactive" installationDate="01-10-2024 00:00:00">2023-12 (23.12.4)</release>
            <release status="active" installationDate="06-01-2024 09:30:00">2024-06 (24.6.1)</release>
          </releases>
          <addOns lastSync="06-30-2024 08:00:00" />
        </updateInformation>
        """;

    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

    public ReleaseInformationTests()
    {
        File.WriteAllText(Path.Combine(_directory, "updateInformation.xml"), UpdateInformation);
        var addOns = Directory.CreateDirectory(Path.Combine(_directory, "addons")).FullName;
        foreach (var file in new[] { "AddOn-0012345", "AddOn-0000042", "readme.txt" })
            File.WriteAllText(Path.Combine(addOns, file), string.Empty);
    }

    public void Dispose() => Directory.Delete(_directory, true);

    private static IRegistryKey Module(bool? isAddOn, string defaultValue) => InterfaceStub.Of<IRegistryKey>((name, _) => name switch
    {
        "GetRegistryValueNames" => isAddOn is null ? Array.Empty<string>() : new[] { "IsAddOn" },
        "GetRegistryValue" => isAddOn,
        "GetDefaultRegistryValue" => defaultValue,
        _ => null,
    });

    private Task<ReleaseInformationModel> Send(Dictionary<string, object> registry, Func<ILicense> readLicense)
    {
        var modules = new Dictionary<string, IRegistryKey>
        {
            ["XENTRY AddOn 777"] = Module(true, @"C:\Program Files\AddOns\AddOn-0000777\"),
            ["Disabled"] = Module(false, @"C:\Program Files\AddOns\AddOn-0000555\"),
            ["Base"] = Module(null, @"C:\Program Files\Base-0000001\"),
            ["XENTRY AddOn 12"] = Module(true, @"D:\AddOn-0000012"),
        };
        var modulesKey = InterfaceStub.Of<IRegistryKey>((name, args) => name switch
        {
            "GetRegistrySubKeyNames" => modules.Keys.ToList(),
            "OpenSubKey" => modules[(string)args[0]!],
            _ => null,
        });

        var services = new ServiceCollection().AddLogging();
        services.AddFilesystemServices();
        services.AddSerializers();
        services.AddCachingServices();
        services.AddSingleton(InterfaceStub.Of<ISimulationService>((_, _) => null));
        services.AddSingleton(InterfaceStub.Of<IRegistryService>((name, args) => name switch
        {
            "GetValueFromRegistryKey" => registry.GetValueOrDefault((string)args[0]!),
            "Open" => (string)args[0]! == Framework + @"\Modules" ? modulesKey : null,
            _ => null,
        }));
        services.AddSingleton(InterfaceStub.Of<IStartkeyService>((name, _) => name switch
        {
            "GetInDiaAppId" => 7,
            "ReadLicense" => readLicense(),
            _ => null,
        }));
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["UpdateInformationFilepath"] = Path.Combine(_directory, "updateInformation.xml"),
            ["InstalledAddOnsDirectorypath"] = Path.Combine(_directory, "addons"),
        }).Build();
        services.AddProductServices(configuration);
        services.AddReleaseInformationServices(configuration.Bind);
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.DiagnosisPlatformApplicationMediatrEntryPoint>());
        var mediator = services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IMediator>();
        return mediator.Send(new GetReleaseInformationQuery());
    }

    private static ILicense License(params bool[] parameters) =>
        InterfaceStub.Of<ILicense>((name, _) => name == "get_LicenseParameter" ? parameters : null);

    [Fact]
    public async Task Version_dates_and_addons_come_from_registry_or_file_by_installation_technology()
    {
        var customInstaller = await Send(new()
        {
            [Framework + ":InstallerTechnology"] = "CI",
            [Framework + ":ReleaseVersionString"] = "24.9.2",
            [Framework + ":LastDVDUpdateAction"] = @"3-7-2025 14:05:00\Install",
            [Framework + ":LastSuccessfulAddOnUpToDateCheck"] = "07-15-2024 18:00:00",
        }, () => License());

        Assert.Equal("24.9.2", customInstaller.ReleaseVersion);
        Assert.Equal(new DateTime(2025, 3, 7, 14, 5, 0), customInstaller.InstallationDate);
        Assert.Equal(new DateTime(2024, 6, 30, 8, 0, 0), customInstaller.AddonSynchronizationDate);
        Assert.Equal([42, 12345], customInstaller.InstalledAddOns);
        Assert.Empty(customInstaller.InstallableAddOns);

        var microsoftInstaller = await Send(new()
        {
            [Framework + ":InstallerTechnology"] = "MSI",
            [Framework + ":ReleaseVersionString"] = "24.9.2",
            [Framework + ":LastDVDUpdateAction"] = @"3-7-2025 14:05:00\Install",
            [Framework + ":LastSuccessfulAddOnUpToDateCheck"] = "07-15-2024 18:00:00",
        }, () => License());

        Assert.Equal("24.6.1", microsoftInstaller.ReleaseVersion);
        Assert.Equal(new DateTime(2024, 6, 1, 9, 30, 0), microsoftInstaller.InstallationDate);
        Assert.Equal(new DateTime(2024, 7, 15, 18, 0, 0), microsoftInstaller.AddonSynchronizationDate);
        Assert.Equal([12, 777], microsoftInstaller.InstalledAddOns);

        var unknown = await Send(new() { [Framework + ":ReleaseVersionString"] = "24.9.2" }, () => License());

        Assert.Null(unknown.ReleaseVersion);
        Assert.Null(unknown.InstallationDate);
        Assert.Null(unknown.AddonSynchronizationDate);
        Assert.Empty(unknown.InstalledAddOns);
    }

    [Fact]
    public async Task Update_allowed_and_mandatory_are_the_last_two_licence_parameter_bits()
    {
        var allowed = await Send([], () => License(true, true, false, true));
        Assert.False(allowed.UpdateAllowed);
        Assert.True(allowed.UpdateMandatory);

        var mandatory = await Send([], () => License(false, false, true, false));
        Assert.True(mandatory.UpdateAllowed);
        Assert.False(mandatory.UpdateMandatory);

        var oneBit = await Send([], () => License(true));
        Assert.Null(oneBit.UpdateAllowed);
        Assert.True(oneBit.UpdateMandatory);

        var noLicence = await Send([], () => throw new InvalidLicenseException("The license is invalid."));
        Assert.Null(noLicence.UpdateAllowed);
        Assert.Null(noLicence.UpdateMandatory);
    }
}
