/*
 * Turns a host string into one IP address. A literal address is parsed directly; otherwise the
 * name is resolved through DNS and the first address returned is used. Logs a warning and gives
 * null when resolution fails.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Services;

public class HostnameParser : IHostnameParser
{
    private readonly ILogger<HostnameParser> _logger;

    public HostnameParser(ILogger<HostnameParser> logger)
    {
        _logger = logger ?? NullLogger<HostnameParser>.Instance;
    }

    public IPAddress? Parse(string hostName)
    {
        if (IPAddress.TryParse(hostName, out IPAddress? ipAddress))
        {
            return ipAddress;
        }

        try
        {
            // Dns.GetHostEntry blocks until resolution finishes. An empty address list gives null
            // through FirstOrDefault, and when several addresses come back only the first is used.
            return Dns.GetHostEntry(hostName).AddressList.FirstOrDefault();
        }
        catch (Exception ex) when (ex is SocketException or ArgumentException)
        {
            // Only socket and argument errors become a warning and null. Other exceptions
            // propagate to the caller.
            _logger.LogWarning(ex, "Problem resolving IP from DNS for '{HostName}'.", hostName);
            return null;
        }
    }
}
