using System.Security.Cryptography;
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

public sealed class VehicleNetworkSettingsTests : IDisposable
{
    private const string Settings = """
        <networkSettings>
          <lanSettings>
            <interfaceSettings><dnsIpAddress>10.0.0.2</dnsIpAddress><gateway>10.0.0.1</gateway><isDhcpEnabled>false</isDhcpEnabled><subnetMask>255.255.255.0</subnetMask></interfaceSettings>
            <proxySettings><fullyQualifiedHostName>proxy.lan</fullyQualifiedHostName><password>lan-secret</password><port>3128</port><user>lan-user</user></proxySettings>
            <rdsFullyQualifiedHostName>rds.lan</rdsFullyQualifiedHostName>
          </lanSettings>
          <wifiSettings>
            <authentication>WPA2PSK</authentication><encryption>AES</encryption><password>wifi-secret</password>
            <proxySettings><fullyQualifiedHostName>proxy.wifi</fullyQualifiedHostName><password>wifi-proxy-secret</password><port>8080</port><user>wifi-user</user></proxySettings>
            <ssid>workshop</ssid>
          </wifiSettings>
        </networkSettings>
        """;

    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;
    private readonly RSA _callerKey = RSA.Create(2048);

    private sealed class NoSimulation : ISimulationService
    {
        public T GetSimulationDataFor<T>() where T : class, new() => null!;
    }

    public void Dispose()
    {
        _callerKey.Dispose();
        Directory.Delete(_directory, true);
    }

    private IServiceProvider Services()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddFilesystemServices();
        services.AddSerializers();
        services.AddCachingServices();
        services.AddSingleton<ISimulationService, NoSimulation>();
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["MaximumRetries"] = "1",
            ["VehicleNetworkSettingsDirectory"] = _directory,
            ["VehicleNetworkSettingsFilename"] = "settings.xml",
        }).Build();
        services.AddVehicleNetworkSettingsServices(configuration.Bind);
        // The device's key container holds the key of the stored file; here a readable marker stands for its cipher.
        services.AddScoped(_ => InterfaceStub.Of<IDecryptionService>((name, args) => name == nameof(IDecryptionService.Encrypt)
            ? "enc:" + args[0]
            : ((string)args[0]!).StartsWith("enc:") ? ((string)args[0]!)[4..] : args[0]));
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<DiagnosisPlatformApplicationMediatrEntryPoint>());
        return services.BuildServiceProvider().CreateScope().ServiceProvider;
    }

    private IMediator Mediator() => Services().GetRequiredService<IMediator>();

    private string Decrypt(string? cipher) =>
        Encoding.UTF8.GetString(_callerKey.Decrypt(Convert.FromBase64String(cipher!), RSAEncryptionPadding.OaepSHA1));

    [Fact]
    public async Task Lan_settings_are_read_and_the_proxy_password_encrypted_with_the_callers_key()
    {
        var mediator = Mediator();
        var publicKey = _callerKey.ExportSubjectPublicKeyInfoPem();

        Assert.Null(await mediator.Send(new GetVehicleLanSettingsQuery { PublicKey = publicKey }));

        File.WriteAllText(Path.Combine(_directory, "settings.xml"), Settings);
        var lan = await mediator.Send(new GetVehicleLanSettingsQuery { PublicKey = publicKey });

        Assert.Equal("10.0.0.1", lan.InterfaceSettings!.Gateway);
        Assert.False(lan.InterfaceSettings.IsDhcpEnabled);
        Assert.Equal("rds.lan", lan.RdsFullyQualifiedHostName);
        Assert.Equal("proxy.lan", lan.ProxySettings!.FullyQualifiedHostName);
        Assert.Equal(3128, lan.ProxySettings.Port);
        Assert.Equal("lan-user", lan.ProxySettings.User);
        Assert.NotEqual("lan-secret", lan.ProxySettings.Password);
        Assert.Equal("lan-secret", Decrypt(lan.ProxySettings.Password));
    }

    [Fact]
    public async Task Wifi_settings_are_read_and_both_passwords_encrypted_with_the_callers_key()
    {
        File.WriteAllText(Path.Combine(_directory, "settings.xml"), Settings);
        var wifi = await Mediator().Send(new GetVehicleWifiSettingsQuery { PublicKey = _callerKey.ExportSubjectPublicKeyInfoPem() });

        Assert.Equal("workshop", wifi.Ssid);
        Assert.Equal("WPA2PSK", wifi.Authentication);
        Assert.Equal("AES", wifi.Encryption);
        Assert.Equal("wifi-secret", Decrypt(wifi.Password));
        Assert.Equal("proxy.wifi", wifi.ProxySettings!.FullyQualifiedHostName);
        Assert.Equal("wifi-user", wifi.ProxySettings.User);
        Assert.Equal("wifi-proxy-secret", Decrypt(wifi.ProxySettings.Password));
    }

    [Fact]
    public void Stored_settings_are_written_encrypted_and_read_back_while_the_callers_object_stays_plain()
    {
        var service = Services().GetRequiredService<IVehicleNetworkSettingsService>();
        var settings = new NetworkSettings
        {
            LanSettings = new LanSettings { ProxySettings = new ProxySettings { User = "lan-user", Password = "lan-secret" } },
            WifiSettings = new WifiSettings { Ssid = "workshop", Password = "wifi-secret" },
        };

        service.SetVehicleNetworkSettings(settings);

        Assert.Equal("lan-secret", settings.LanSettings.ProxySettings.Password);
        var file = File.ReadAllText(Path.Combine(_directory, "settings.xml"));
        Assert.Contains("<password>enc:lan-secret</password>", file);
        Assert.Contains("<ssid>enc:workshop</ssid>", file);
        Assert.Equal("wifi-secret", service.GetVehicleNetworkSettings().WifiSettings!.Password);
    }

    [Fact]
    public void Lan_proxy_user_is_encrypted_on_request_without_a_password_and_a_missing_proxy_stays_missing()
    {
        var encrypter = Services().GetRequiredService<IVehicleLanSettingsEncrypter>();
        var publicKey = _callerKey.ExportSubjectPublicKeyInfoPem();

        var lan = encrypter.EncryptVehicleLanSettingsModel(
            new VehicleLanSettingsModel { ProxySettings = new VehicleNetworkProxySettings { User = "lan-user" } }, publicKey, handleProxyUsername: true);

        Assert.Equal("lan-user", Decrypt(lan.ProxySettings!.User));
        Assert.Null(lan.ProxySettings.Password);
        Assert.Null(encrypter.EncryptVehicleLanSettingsModel(new VehicleLanSettingsModel { RdsFullyQualifiedHostName = "rds.lan" }, publicKey).ProxySettings);
    }
}
