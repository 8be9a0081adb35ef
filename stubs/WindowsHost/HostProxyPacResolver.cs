// Stand-in of the Windows host, for machines without Windows: WinHTTP's evaluation of a PAC script.
// The script is downloaded with no proxy and run with Jint beside the PAC helper functions; the
// answer has WinHTTP's form, the "PROXY host:port" entries in order joined by ';', null for DIRECT.
#nullable disable

using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Services.Pac.Native.Enumerations;
using Jint;

namespace WindowsHost;

internal sealed class HostProxyPacResolver : IProxyPacResolver
{
    private const string PacHelperFunctions = """
        function isPlainHostName(host) { return host.indexOf('.') < 0; }
        function dnsDomainIs(host, domain) { return host.length >= domain.length && host.substring(host.length - domain.length) == domain; }
        function localHostOrDomainIs(host, hostdom) { return host == hostdom || (isPlainHostName(host) && hostdom.indexOf(host + '.') == 0); }
        function isResolvable(host) { return dnsResolve(host) != null; }
        function dnsDomainLevels(host) { return host.split('.').length - 1; }
        function isInNet(host, pattern, mask) {
            var ip = dnsResolve(host);
            if (ip == null) return false;
            var a = ip.split('.'), p = pattern.split('.'), m = mask.split('.');
            for (var i = 0; i < 4; i++) { if ((a[i] & m[i]) != (p[i] & m[i])) return false; }
            return true;
        }
        function shExpMatch(str, shexp) {
            var pattern = shexp.replace(/[.+^${}()|[\]\\]/g, '\\$&').replace(/\*/g, '.*').replace(/\?/g, '.');
            return new RegExp('^' + pattern + '$').test(str);
        }
        """;

    private readonly HttpClient _httpClient = new(new SocketsHttpHandler { UseProxy = false });

    public string GetProxyForUrl(string absoluteUri, string autoConfigUrl)
    {
        if (absoluteUri == null || autoConfigUrl == null)
        {
            return null;
        }

        var script = DownloadScript(autoConfigUrl);
        string answer;
        try
        {
            var engine = new Engine()
                .SetValue("dnsResolve", new Func<string, string>(DnsResolve))
                .SetValue("myIpAddress", new Func<string>(MyIpAddress));
            engine.Execute(PacHelperFunctions).Execute(script);
            answer = engine.Invoke("FindProxyForURL", absoluteUri, new Uri(absoluteUri).Host).AsString();
        }
        catch (Exception e)
        {
            throw new Win32Exception((int)WinHttpErrorCodes.BadAutoProxyScript, $"{nameof(WinHttpErrorCodes.BadAutoProxyScript)}: {e.Message}");
        }

        var proxies = answer.Split(';', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
            .Where(entry => entry.StartsWith("PROXY ", StringComparison.OrdinalIgnoreCase))
            .Select(entry => entry["PROXY ".Length..].Trim())
            .ToList();
        return proxies.Count == 0 ? null : string.Join(';', proxies);
    }

    public void Dispose() => _httpClient.Dispose();

    private string DownloadScript(string autoConfigUrl)
    {
        try
        {
            using var response = _httpClient.Send(new HttpRequestMessage(HttpMethod.Get, autoConfigUrl));
            response.EnsureSuccessStatusCode();
            using var reader = new StreamReader(response.Content.ReadAsStream());
            return reader.ReadToEnd();
        }
        catch (Exception e)
        {
            throw new Win32Exception((int)WinHttpErrorCodes.UnableToDownloadScript, $"{nameof(WinHttpErrorCodes.UnableToDownloadScript)}: {e.Message}");
        }
    }

    private static string DnsResolve(string host)
    {
        try
        {
            return Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString();
        }
        catch (Exception e) when (e is SocketException or ArgumentException)
        {
            return null;
        }
    }

    private static string MyIpAddress()
        => Dns.GetHostAddresses(Dns.GetHostName())
            .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))?.ToString() ?? "127.0.0.1";
}
