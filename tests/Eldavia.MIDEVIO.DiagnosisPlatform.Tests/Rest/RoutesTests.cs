using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Rest;

/// <summary>
/// Every route of ApiRoutes (V20) through the real Startup, on the stand-in host data and the sample device files.
/// </summary>
[Collection("Rest")]
public class RoutesTests : IClassFixture<RestApplicationFactory>
{
    private readonly RestApplicationFactory _factory;

    public RoutesTests(RestApplicationFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task DeviceInformation()
    {
        var body = await GetOkAsync("/api/v2.0/DeviceInformation");
        Assert.Equal("XdPad2", body.GetProperty("platform").GetString());
        Assert.Equal("DE", body.GetProperty("country").GetString());
        Assert.Equal("de", body.GetProperty("language").GetString());
        Assert.Equal("21034B004711", body.GetProperty("serialNumber").GetString());
        Assert.Equal(JsonValueKind.Null, body.GetProperty("hardwareId").ValueKind);
    }

    [Fact]
    public async Task FlashInformation()
    {
        var body = await GetOkAsync("/api/v2.0/FlashInformation");
        Assert.Equal(4096, body.GetProperty("sdLimit").GetInt32());
        Assert.Equal(8192, body.GetProperty("xdLimit").GetInt32());
    }

    [Fact]
    public async Task ImageInformation()
    {
        var body = await GetOkAsync("/api/v2.0/ImageInformation");
        Assert.Equal("24.12.3", body.GetProperty("version").GetString());
        Assert.Equal("24.9.1", body.GetProperty("recoveryVersion").GetString());
    }

    [Fact]
    public async Task Network()
    {
        var body = await GetOkAsync("/api/v2.0/Network");
        Assert.Equal(JsonValueKind.False, body.GetProperty("airplaneMode").ValueKind);
    }

    [Fact]
    public async Task OperatingSystem()
    {
        var body = await GetOkAsync("/api/v2.0/OperatingSystem");
        Assert.Equal("21H2", body.GetProperty("displayVersion").GetString());
        Assert.Equal("Windows10", body.GetProperty("type").GetString());
        Assert.Equal("10.0.19044.5247", body.GetProperty("version").GetString());
        Assert.Contains("KB5046823", body.GetProperty("windowsHotfixes").EnumerateArray().Select(x => x.GetString()));
    }

    [Fact]
    public async Task Product()
    {
        var body = await GetOkAsync("/api/v2.0/Product");
        Assert.Equal("XENTRY Diagnosis Pad 2", body.GetProperty("displayName").GetString());
        Assert.Equal("CustomInstaller", body.GetProperty("installerTechnology").GetString());
    }

    [Fact]
    public async Task Proxy()
    {
        var body = await GetOkAsync("/api/v2.0/Proxy", ("url", "http://example.com/"));
        Assert.Equal("127.0.0.1", body.GetProperty("address").GetString());
        Assert.Equal(8080, body.GetProperty("port").GetInt32());
    }

    [Fact]
    public async Task ProxySettings()
    {
        var body = await GetOkAsync("/api/v2.0/ProxySettings");
        Assert.Equal("127.0.0.1", body.GetProperty("address").GetString());
        Assert.Equal(8080, body.GetProperty("port").GetInt32());
        Assert.Equal("workshop.proxy.user", body.GetProperty("userName").GetString());
        Assert.Equal("Workshop-Proxy-Secret!", body.GetProperty("password").GetString());
    }

    [Fact]
    public async Task ReleaseInformation()
    {
        var body = await GetOkAsync("/api/v2.0/ReleaseInformation");
        Assert.Equal("24.12.3", body.GetProperty("release").GetString());
        Assert.Equal("12/2024", body.GetProperty("releaseDisplayname").GetString());
        Assert.Equal("2024-12-09T14:05:00", body.GetProperty("installationDate").GetString());
        Assert.Equal("2025-01-20T07:45:00", body.GetProperty("addOnTopicalityDate").GetString());
        Assert.Equal([42, 107], body.GetProperty("installedAddOns").EnumerateArray().Select(x => x.GetInt32()));
    }

    [Fact]
    public async Task UpdateServer()
    {
        var body = await GetOkAsync("/api/v2.0/UpdateServer");
        Assert.Equal("RetailDataStorage", body.GetProperty("mode").GetString());
        Assert.Equal("127.0.0.1", body.GetProperty("address").GetString());
    }

    [Fact]
    public async Task VehicleNetworkSettings_lan_and_wifi_encrypt_their_secrets_with_the_callers_key()
    {
        using var rsa = RSA.Create(2048);
        var publicKey = ("public-key", rsa.ExportSubjectPublicKeyInfoPem().ReplaceLineEndings(string.Empty));
        string Decrypt(JsonElement value) => Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(value.GetString()!), RSAEncryptionPadding.OaepSHA1));

        var lan = await GetOkAsync("/api/v2.0/VehicleNetworkSettings/lan", publicKey);
        Assert.Equal("rds.localdomain", lan.GetProperty("rdsFullyQualifiedHostName").GetString());
        Assert.Equal("proxy.localdomain", lan.GetProperty("proxySettings").GetProperty("fullyQualifiedHostName").GetString());
        Assert.Equal("Lan-Proxy-Secret!", Decrypt(lan.GetProperty("proxySettings").GetProperty("password")));

        var wifi = await GetOkAsync("/api/v2.0/VehicleNetworkSettings/wifi", publicKey);
        Assert.Equal("Workshop-WLAN", wifi.GetProperty("ssid").GetString());
        Assert.Equal("WPA2PSK", wifi.GetProperty("authentification").GetString());
        Assert.Equal("Vehicle-Wifi-Key!", Decrypt(wifi.GetProperty("password")));
        Assert.Equal("Wifi-Proxy-Secret!", Decrypt(wifi.GetProperty("proxySettings").GetProperty("password")));
    }

    [Fact]
    public async Task XentryLicense_without_the_start_key_library_is_not_ok_with_and_without_update()
    {
        var body = await GetOkAsync("/api/v2.0/XentryLicense");
        Assert.NotEqual("Ok", body.GetProperty("status").GetString());

        var (status, updated, response) = await _factory.GetAsync("/api/v2.0/XentryLicense", headers: ("license-server-update", "true"));
        Assert.Equal(200, status);
        Assert.NotEqual("Ok", updated.GetProperty("status").GetString());
        Assert.True(int.TryParse(Assert.Single(response.Headers.GetValues("update-result")), out _));
    }

    [Fact]
    public async Task Swagger_document_names_every_route()
    {
        var (status, body, _) = await _factory.GetAsync("/swagger/v2.0/swagger.yaml", apiKey: null);
        Assert.Equal(200, status);
        foreach (var route in new[] { "DeviceInformation", "FlashInformation", "ImageInformation", "Network", "OperatingSystem", "Product", "Proxy",
                     "ProxySettings", "ReleaseInformation", "UpdateServer", "VehicleNetworkSettings/lan", "VehicleNetworkSettings/wifi", "XentryLicense" })
        {
            Assert.Contains($"/api/v2.0/{route}:", body.GetString());
        }
    }

    private async Task<JsonElement> GetOkAsync(string path, params (string Name, string Value)[] headers)
    {
        var (status, body, _) = await _factory.GetAsync(path, headers: headers);
        Assert.True(status == 200, $"{path} answered {status}: {body}");
        return body;
    }
}
