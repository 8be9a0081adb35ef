using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsSession.Contracts.Exceptions;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The proxy settings of the desktop user (registry under the user's SID, credentials file) and their last known copy.
/// </summary>
public sealed class ProxySettingsTests : IDisposable
{
    internal const string InternetSettings = @"HKU\S-1-5-21-7\Software\Microsoft\Windows\CurrentVersion\Internet Settings";

    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_directory, true);

    /// <summary>
    /// The ProxySettings and Proxy modules as the program registers them, on a registry of <paramref name="registry"/>
    /// and a desktop session that exists while <paramref name="sessionActive"/> says so.
    /// </summary>
    internal static IMediator Mediator(string directory, Dictionary<string, object> registry, Func<bool> sessionActive)
    {
        File.WriteAllText(Path.Combine(directory, "credentials.json"), """{ "Username": "proxy-user", "Password": "proxy-secret" }""");
        var services = new ServiceCollection().AddLogging();
        services.AddFilesystemServices();
        services.AddSerializers();
        services.AddCachingServices();
        services.AddSingleton(InterfaceStub.Of<ISimulationService>((_, _) => null));
        services.AddSingleton(InterfaceStub.Of<IRegistryService>((_, args) => registry.GetValueOrDefault((string)args[0]!)));
        services.AddSingleton(InterfaceStub.Of<IWindowsSessionService>((_, _) =>
            sessionActive() ? "S-1-5-21-7" : throw new WindowsSessionServiceException("No user is logged on.")));
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["LastKnownProxySettingsFilepath"] = Path.Combine(directory, "state", "proxy.json"),
            ["ProxyCredentialsFilepath"] = Path.Combine(directory, "credentials.json"),
        }).Build();
        services.AddProxySettingsServices(configuration.Bind);
        services.AddProxyServices();
        services.AddMediatR(c => c.RegisterServicesFromAssemblies(
            typeof(Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.DiagnosisPlatformApplicationMediatrEntryPoint).Assembly,
            typeof(Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.DiagnosisPlatformApplicationMediatrEntryPoint).Assembly));
        return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IMediator>();
    }

    [Fact]
    public async Task Address_port_and_bypass_are_parsed_from_ProxyServer_and_ProxyOverride()
    {
        var autoDetect = new byte[16];
        autoDetect[8] = 0x09;
        var registry = new Dictionary<string, object>
        {
            [InternetSettings + ":ProxyServer"] = "[fe80::1]:3128",
            [InternetSettings + ":ProxyOverride"] = "*.corp;intranet;<local>",
            [InternetSettings + ":ProxyEnable"] = 1,
            [InternetSettings + @"\Connections:DefaultConnectionSettings"] = autoDetect,
        };
        var mediator = Mediator(_directory, registry, () => true);

        var settings = await mediator.Send(new GetProxySettingsQuery());

        Assert.Equal("[fe80::1]", settings.Address);
        Assert.Equal(3128, settings.Port);
        Assert.Equal(["*.corp", "intranet"], settings.BypassList);
        Assert.True(settings.BypassLocal);
        Assert.True(settings.Enabled);
        Assert.True(settings.AutoDetect);
        Assert.Null(settings.ConfigUrl);
        Assert.Equal("proxy-user", settings.Username);
        Assert.Equal("proxy-secret", settings.Password);

        registry[InternetSettings + ":ProxyServer"] = "proxy.corp:8080";
        registry[InternetSettings + ":ProxyOverride"] = "*.corp";
        registry[InternetSettings + ":ProxyEnable"] = 0;
        autoDetect[8] = 0x01;
        settings = await mediator.Send(new GetProxySettingsQuery());

        Assert.Equal("proxy.corp", settings.Address);
        Assert.Equal(8080, settings.Port);
        Assert.Equal(["*.corp"], settings.BypassList);
        Assert.False(settings.BypassLocal);
        Assert.False(settings.Enabled);
        Assert.False(settings.AutoDetect);
    }

    [Fact]
    public async Task Last_known_settings_are_written_while_a_session_is_active_and_read_back_when_none_is()
    {
        var registry = new Dictionary<string, object>
        {
            [InternetSettings + ":ProxyServer"] = "proxy.corp:8080",
            [InternetSettings + ":ProxyOverride"] = "*.corp;<local>",
            [InternetSettings + ":ProxyEnable"] = 1,
        };
        var sessionActive = false;
        var mediator = Mediator(_directory, registry, () => sessionActive);

        var none = await mediator.Send(new GetProxySettingsQuery());
        Assert.Null(none.Address);
        Assert.Empty(none.BypassList);

        sessionActive = true;
        await mediator.Send(new GetProxySettingsQuery());
        Assert.True(File.Exists(Path.Combine(_directory, "state", "proxy.json")));

        sessionActive = false;
        registry.Clear();
        var lastKnown = await mediator.Send(new GetProxySettingsQuery());

        Assert.Equal("proxy.corp", lastKnown.Address);
        Assert.Equal(8080, lastKnown.Port);
        Assert.Equal(["*.corp"], lastKnown.BypassList);
        Assert.True(lastKnown.BypassLocal);
        Assert.True(lastKnown.Enabled);
        Assert.Equal("proxy-user", lastKnown.Username);
    }
}
