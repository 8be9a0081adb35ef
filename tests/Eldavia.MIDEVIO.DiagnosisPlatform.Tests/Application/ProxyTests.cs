using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Queries;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The proxy for a URL from the manual proxy settings.
/// </summary>
public sealed class ProxyTests : IDisposable
{
    private const string InternetSettings = ProxySettingsTests.InternetSettings;

    private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_directory, true);

    [Fact]
    public async Task Manual_proxy_is_used_unless_the_address_is_bypassed_or_the_proxy_disabled()
    {
        var registry = new Dictionary<string, object>
        {
            [InternetSettings + ":ProxyServer"] = "proxy.corp:8080",
            [InternetSettings + ":ProxyOverride"] = "*.corp;<local>",
            [InternetSettings + ":ProxyEnable"] = 1,
        };
        var mediator = ProxySettingsTests.Mediator(_directory, registry, () => true);

        var proxy = await mediator.Send(new GetProxyQuery { Url = "https://example.com/updates" });
        Assert.Equal("proxy.corp", proxy.Address);
        Assert.Equal(8080, proxy.Port);
        Assert.Equal("proxy-user", proxy.Username);
        Assert.Equal("proxy-secret", proxy.Password);

        Assert.Null((await mediator.Send(new GetProxyQuery { Url = "https://build.corp/" })).Address);
        Assert.Null((await mediator.Send(new GetProxyQuery { Url = "http://intranet/" })).Address);
        Assert.Null((await mediator.Send(new GetProxyQuery { Url = "/relative" })).Address);

        registry[InternetSettings + ":ProxyOverride"] = "*.corp";
        Assert.Equal("proxy.corp", (await mediator.Send(new GetProxyQuery { Url = "http://intranet/" })).Address);

        registry[InternetSettings + ":ProxyEnable"] = 0;
        Assert.Null((await mediator.Send(new GetProxyQuery { Url = "https://example.com/updates" })).Address);
    }
}
