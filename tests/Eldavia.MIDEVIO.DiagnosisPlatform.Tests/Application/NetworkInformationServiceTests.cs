using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Ntp;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// NTP answers from a time server and the online check through the proxy resolved for the test site, all on
/// 127.0.0.1.
/// </summary>
public class NetworkInformationServiceTests
{
    private sealed class FixedProxy(ProxyModel proxy) : IProxyProvider
    {
        public ProxyModel ResolveProxyForUrl(string url) => proxy;
    }

    private static ServiceProvider Build(string testSiteUrl, ProxyModel proxy)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddSingleton<IProxyProvider>(new FixedProxy(proxy));
        services.AddHttpClientServices();
        services.AddNetworkInformationServices(o => new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["OnlineConnectionTestSiteUrl"] = testSiteUrl,
                ["UdpClientReceiveTimeoutInSeconds"] = "1",
            })
            .Build()
            .Bind(o));
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Answers every HTTP request on its own connection with the status <paramref name="respond"/> gives for the
    /// request head, and records the heads.
    /// </summary>
    private static (string Address, List<string> Heads) StartHttpServer(Func<string, string> respond)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var heads = new List<string>();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var head = new StringBuilder();
                var buffer = new byte[1];
                while (!head.ToString().EndsWith("\r\n\r\n") && await stream.ReadAsync(buffer) == 1)
                    head.Append((char)buffer[0]);
                lock (heads) heads.Add(head.ToString());
                var response = $"HTTP/1.1 {respond(head.ToString())}\r\nContent-Length: 0\r\nConnection: close\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(response));
            }
        });
        return ($"127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}", heads);
    }

    [Fact]
    public async Task Ntp_AnswerGivesTheTransmitTimestamp_SilenceGivesNoValidResponse_CancellingEndsTheWait()
    {
        using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        var port = ((IPEndPoint)server.Client.LocalEndPoint!).Port;
        var sent = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        _ = Task.Run(async () =>
        {
            // Answers the first two well-formed requests, then stays silent.
            for (var answered = 0; answered < 2;)
            {
                var request = await server.ReceiveAsync();
                if (request.Buffer.Length != 48 || request.Buffer[0] != 0x1B)
                    continue;
                var answer = new byte[48];
                BinaryPrimitives.WriteUInt32BigEndian(answer.AsSpan(40), (uint)(sent - new DateTime(1900, 1, 1)).TotalSeconds);
                BinaryPrimitives.WriteUInt32BigEndian(answer.AsSpan(44), 0x80000000);
                await server.SendAsync(answer, request.RemoteEndPoint);
                answered++;
            }
        });
        using var provider = Build("http://127.0.0.1/", new ProxyModel());
        var networkInformation = provider.GetRequiredService<INetworkInformationService>();

        Assert.Equal(sent.AddMilliseconds(500), await provider.GetRequiredService<INtpService>()
            .GetDateTimeFromNtpAsync(IPAddress.Loopback, port, CancellationToken.None));
        Assert.True(await networkInformation.IsTimeServerResponseValidAsync(IPAddress.Loopback, port, CancellationToken.None));
        Assert.False(await networkInformation.IsTimeServerResponseValidAsync(IPAddress.Loopback, port, CancellationToken.None));

        var unanswered = provider.GetRequiredService<INtpService>()
            .GetDateTimeFromNtpAsync(IPAddress.Loopback, port, new CancellationTokenSource(TimeSpan.FromMilliseconds(200)).Token);
        Assert.Same(unanswered, await Task.WhenAny(unanswered, Task.Delay(TimeSpan.FromSeconds(5))));
    }

    [Fact]
    public async Task Online_IsTheTestSiteAnsweringDirectlyWithoutProxy()
    {
        var (up, _) = StartHttpServer(_ => "200 OK");
        var (down, _) = StartHttpServer(_ => "503 Service Unavailable");

        using var upProvider = Build($"http://{up}/check", new ProxyModel());
        using var downProvider = Build($"http://{down}/check", new ProxyModel());

        Assert.True(await upProvider.GetRequiredService<INetworkInformationService>().IsConnectionTestSiteReachableAsync());
        Assert.False(await downProvider.GetRequiredService<INetworkInformationService>().IsConnectionTestSiteReachableAsync());
    }

    [Fact]
    public async Task Online_GoesThroughTheResolvedProxyWithItsCredentials()
    {
        var (proxy, heads) = StartHttpServer(head => head.Contains("Proxy-Authorization: Basic dXNlcjpwdw==")
            ? "200 OK"
            : "407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"");
        var port = int.Parse(proxy.Split(':')[1]);

        using var provider = Build("http://online.test/check",
            new ProxyModel { Address = "127.0.0.1", Port = port, Username = "user", Password = "pw" });

        Assert.True(await provider.GetRequiredService<INetworkInformationService>().IsConnectionTestSiteReachableAsync());
        Assert.All(heads, head => Assert.StartsWith("GET http://online.test/check HTTP/1.1", head));
        Assert.Equal(2, heads.Count);
    }
}
