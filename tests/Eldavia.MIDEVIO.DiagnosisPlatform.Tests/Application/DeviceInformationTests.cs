using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Thinktecture;
using Thinktecture.Adapters;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The device information module on a fake Windows host: WMI and registry values, OEM strings, start key and ZBUS
/// answers come from one dictionary (an exception stored there is thrown).
/// </summary>
public sealed class DeviceInformationTests : IDisposable
{
    internal const string AssetTag = "Win32_SystemEnclosure.SMBIOSAssetTag";
    private const string GeoId = @"HKU\.DEFAULT\Control Panel\International\Geo:Nation";
    private const string Lcid = @"HKLM\SYSTEM\CurrentControlSet\Control\Nls\Language:Default";

    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

    public DeviceInformationTests()
    {
        File.WriteAllText(Path.Combine(_directory, "geo.json"), """[{"geoid":94,"isocode":"DE"},{"geoid":244,"isocode":"US"}]""");
    }

    public void Dispose() => Directory.Delete(_directory, true);

    /// <summary>
    /// Answers every call of an interface through one function (member name without "get_", arguments).
    /// </summary>
    private static T Fake<T>(Func<string, object?[], object?> answer) where T : class =>
        InterfaceStub.Of<T>((name, args) => answer(name.Replace("get_", ""), args));

    internal static ServiceCollection Host(Dictionary<string, object?> host, string directory)
    {
        object? Get(string key) => host.GetValueOrDefault(key) is Exception e ? throw e : host.GetValueOrDefault(key);

        var services = new ServiceCollection();
        services.AddLogging();
        services.AddFilesystemServices();
        services.AddSerializers();
        services.AddCachingServices();
        services.AddSingleton<IConvert, ConvertAdapter>();
        services.AddSingleton(Fake<IWmiService>((_, a) => Get($"{a[0]}.{a[1]}")));
        services.AddSingleton(Fake<IRegistryService>((_, a) => Get((string)a[0]!)));
        services.AddSingleton(Fake<IOemInformationService>((m, _) => Get("Oem" + m)));
        services.AddSingleton(Fake<IStartkeyService>((m, _) => Get(m)));
        services.AddSingleton(Fake<IZbusService>((m, _) => Get(m)));
        services.AddSingleton(Fake<IEnvironment>((m, _) => Get(m)));
        services.AddSingleton(Fake<ISimulationService>((_, _) => null));
        services.AddSingleton(Fake<IProductProvider>((_, _) => new ProductModel { Type = (ProductType?)Get("ProductType") ?? ProductType.Unknown }));
        services.AddSingleton(Fake<IXentryLicenseProvider>((_, _) => new XentryLicenseModel { Properties = new XentryLicenseProperties { AppId = 5 } }));

        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["CountryFilepath"] = Path.Combine(directory, "system.xml"),
            ["CountryXPath"] = "/system/country",
            ["CountryGeoIdMappingFilepath"] = Path.Combine(directory, "geo.json"),
        }).Build();
        services.AddDeviceInformationServices(configuration.Bind);
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<DiagnosisPlatformApplicationMediatrEntryPoint>());
        return services;
    }

    private T Resolve<T>(Dictionary<string, object?> host) where T : notnull =>
        Host(host, _directory).BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<T>();

    [Fact]
    public void Platform_follows_the_asset_tag_then_the_product_type()
    {
        Platform For(string? tag, ProductType product) =>
            Resolve<IPlatformProvider>(new() { [AssetTag] = tag, ["ProductType"] = product }).Value;

        Assert.Equal(Platform.DiagnosisPad1, For("Daimler-XDPad", ProductType.Unknown));
        Assert.Equal(Platform.DiagnosisPad2, For("Daimler-XDPad2", ProductType.Unknown));
        Assert.Equal(Platform.DiagnosisPad3, For("MB-XDPad5", ProductType.XentryPassThru));
        Assert.Equal(Platform.OpenShell, For("Other", ProductType.XentryPassThru));
        Assert.Equal(Platform.OpenShell, For(null, ProductType.XentryDiagnosis));
        Assert.Equal(Platform.Unknown, For("Other", ProductType.Unknown));
    }

    [Fact]
    public void Country_is_read_by_platform_from_file_oem_string_or_geo_id()
    {
        string? For(string? tag, string? oemCountry, ProductType product = ProductType.Unknown) =>
            Resolve<ICountryProvider>(new() { [AssetTag] = tag, ["ProductType"] = product, ["OemCountry"] = oemCountry, [GeoId] = 244 }).Value;

        Assert.Equal("US", For("Daimler-XDPad", "FR"));
        File.WriteAllText(Path.Combine(_directory, "system.xml"), "<system><country>AT</country></system>");
        Assert.Equal("AT", For("Daimler-XDPad", "FR"));
        Assert.Equal("FR", For("Daimler-XDPad2", "FR"));
        Assert.Equal("US", For("MB-XDPad5", null));
        Assert.Equal("US", For(null, "FR", ProductType.XentryDiagnosis));
        Assert.Null(For(null, "FR"));
        Assert.Equal("DE", Resolve<ICountryProvider>(new() { [AssetTag] = "Other", ["ProductType"] = ProductType.XentryPassThru, [GeoId] = 94 }).Value);
    }

    [Fact]
    public void Language_comes_from_the_lcid_with_english_as_fallback()
    {
        Assert.Equal("de", Resolve<ILanguageProvider>(new() { [Lcid] = "0407" }).Value);
        Assert.Equal("fr", Resolve<ILanguageProvider>(new() { [Lcid] = "040C" }).Value);
        Assert.Equal("en", Resolve<ILanguageProvider>(new() { [Lcid] = "not-hex" }).Value);
    }

    [Fact]
    public async Task Device_information_joins_the_providers_and_caches_all_but_the_old_hardware_id()
    {
        var host = new Dictionary<string, object?>
        {
            [AssetTag] = "MB-XDPad5", ["Win32_BIOS.SerialNumber"] = "SN-1", ["MachineName"] = "PAD",
            ["GetHardwareId"] = "HW-1", ["GetOldHardwareId"] = "OLD-1", ["GetSystemNumber"] = "ZB-1",
        };
        var mediator = Host(host, _directory).BuildServiceProvider().GetRequiredService<IMediator>();

        var first = await mediator.Send(new GetDeviceInformationQuery());
        host["GetHardwareId"] = "HW-2";
        host["GetOldHardwareId"] = "OLD-2";
        var second = await mediator.Send(new GetDeviceInformationQuery());

        Assert.Equal((Platform.DiagnosisPad3, "SN-1", "PAD", "ZB-1", "HW-1", "OLD-1"),
            (first.Platform, first.SerialNumber, first.SystemName, first.SystemNumber, first.HardwareId, first.HardwareIdOld));
        Assert.Equal(("HW-1", "OLD-2"), (second.HardwareId, second.HardwareIdOld));

        host["OemSystemNumber"] = "OEM-1";
        host["GetSystemNumber"] = new InvalidOperationException("ZBUS is not asked when the OEM string has the number");
        Assert.Equal("OEM-1", Resolve<ISystemNumberProvider>(host).Value);
        host["OemSystemNumber"] = null;
        host["GetSystemNumber"] = new LicenseAccessException("no start key");
        Assert.Null(Resolve<ISystemNumberProvider>(host).Value);
    }
}
