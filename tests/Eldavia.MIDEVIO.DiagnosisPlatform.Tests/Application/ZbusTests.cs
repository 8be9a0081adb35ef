using System.Net;
using System.Net.Sockets;
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Commands;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The licence update (XentryLicense command, ZBUS service, HTTP client service) against a ZBUS server on 127.0.0.1
/// answering XML, on the fake start-key library of <see cref="XentryLicenseTests"/>.
/// </summary>
public sealed class ZbusTests : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly List<string> _requests = [];
    private readonly string _url;
    private Func<string, (int Status, string Body)> _answer = _ => (200, Reply("Ok", "KEY"));

    public ZbusTests()
    {
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        var port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        _url = $"http://127.0.0.1:{port}/zbus/startkey";
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/zbus/");
        _listener.Start();
        _ = Serve();
    }

    public void Dispose() => _listener.Close();

    private static string Reply(string code, string? key = null) =>
        $"<result><code>{code}</code>{(key is null ? "" : $"<startkey>{key}</startkey>")}<systemNumber>4711</systemNumber></result>";

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
            {
                return;
            }

            var query = WebUtility.UrlDecode(context.Request.Url!.Query);
            lock (_requests)
            {
                _requests.Add(query);
            }

            var (status, body) = _answer(query);
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/xml";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    private (Func<int?> Update, List<string> Calls) Create(Dictionary<string, object?> host, string? serverUrl = null)
    {
        var calls = new List<string>();
        var services = XentryLicenseTests.Services(host, calls, () => true);
        services.AddSerializers();
        services.AddHttpClientServices();
        services.AddZbusServices(options => options.ServerUrl = serverUrl ?? _url);
        services.AddSingleton(InterfaceStub.Of<IProxyProvider>((_, _) => new ProxyModel()));
        var provider = services.BuildServiceProvider();
        return (() =>
        {
            using var scope = provider.CreateScope();
            var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
            return Task.Run(() => mediator.Send(new UpdateXentryLicenseCommand())).GetAwaiter().GetResult();
        }, calls);
    }

    private static int Code(XentryLicenseUpdateResponseCode code) => (int)code;

    [Fact]
    public void Server_codes_turn_into_the_update_results()
    {
        var (update, calls) = Create(XentryLicenseTests.Host());
        var expected = new Dictionary<string, XentryLicenseUpdateResponseCode>
        {
            ["NotExist"] = XentryLicenseUpdateResponseCode.NoKeyOnServer,
            ["Expired"] = XentryLicenseUpdateResponseCode.NoKeyOnServer,
            ["Locked"] = XentryLicenseUpdateResponseCode.NoKeyOnServer,
            ["NoLicenses"] = XentryLicenseUpdateResponseCode.NoKeyOnServer,
            ["StartkeyExists"] = XentryLicenseUpdateResponseCode.CurrentKeyOk,
            ["HostsystemNotExist"] = XentryLicenseUpdateResponseCode.NoValidHwdId,
            ["DuplicateHost"] = XentryLicenseUpdateResponseCode.NoValidHwdId,
            ["InvalidApp"] = XentryLicenseUpdateResponseCode.NoValidAppId,
        };

        foreach (var (code, result) in expected)
        {
            _answer = _ => (200, Reply(code));
            Assert.Equal((code, Code(result)), (code, update()));
        }

        _answer = _ => (200, Reply("Ok", "key"));
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.CurrentKeyOk), update());
        Assert.DoesNotContain("StoreLicense", calls);
        Assert.All(_requests, request => Assert.Contains("requestType=determineAuthorization&codedAuthorization=xxxxxxxxxxxx7HW-NEW0000000x", request));
    }

    [Fact]
    public void A_new_key_is_stored_only_when_the_native_check_accepts_it_for_this_application()
    {
        var host = XentryLicenseTests.Host();
        var (update, calls) = Create(host);
        _answer = _ => (200, Reply("Ok", "NEWKEY"));

        host["ValidateLicense"] = new InvalidLicenseException("rejected");
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.KeyNotSaved), update());
        host["ValidateLicense"] = XentryLicenseTests.License("NEWKEY", appId: 8);
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.KeyNotSaved), update());
        _answer = _ => (200, Reply("Ok"));
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.KeyNotSaved), update());
        Assert.DoesNotContain("StoreLicense", calls);

        _answer = _ => (200, Reply("Ok", "NEWKEY"));
        host["ValidateLicense"] = XentryLicenseTests.License("NEWKEY");
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.KeyUpdateSuccessfully), update());
        Assert.Equal(["ValidateLicense", "StoreLicense"], calls.Where(c => c is "ValidateLicense" or "StoreLicense").TakeLast(2));
    }

    [Fact]
    public void Delete_removes_the_local_key_after_asking_again_with_the_old_hardware_id()
    {
        var host = XentryLicenseTests.Host();
        var (update, calls) = Create(host);
        _answer = _ => (200, Reply("Delete"));

        Assert.Equal(Code(XentryLicenseUpdateResponseCode.KeyDeletedSuccessfully), update());
        Assert.Contains("RemoveLicense", calls);
        host["RemoveLicense"] = new InvalidLicenseException("locked");
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.KeyNotDeleted), update());

        host["GetOldHardwareId"] = "HW-OLD";
        _answer = query => (200, query.Contains("HW-OLD") ? Reply("Ok", "KEY") : Reply("Delete"));
        calls.Clear();
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.CurrentKeyOk), update());
        Assert.Contains(_requests, request => request.Contains("7HW-OLD0000000x"));
        Assert.DoesNotContain("RemoveLicense", calls);
    }

    [Fact]
    public void Failures_of_server_library_or_configuration_give_their_results()
    {
        var host = XentryLicenseTests.Host();
        var (update, _) = Create(host);

        _answer = _ => (500, "");
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.ResponseSystemError), update());
        _answer = _ => (200, Reply("Unheard"));
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.ResponseSystemError), update());

        _answer = _ => (200, Reply("Ok", "KEY"));
        host["GetInDiaAppId"] = new LicenseAccessException("no library");
        Assert.Equal(Code(XentryLicenseUpdateResponseCode.NoValidAppId), update());

        Assert.Equal(500, Create(XentryLicenseTests.Host(), serverUrl: "").Update());
    }
}
