/*
 * Decides whether any configured time server gives a valid response. It takes host names from
 * ITimeServerAddressService, resolves each one to an IP address, and asks
 * INetworkInformationService to validate a response on the NTP port. Value blocks on this async
 * chain and logs the outcome. Servers are tried in list order and the search stops at the first
 * success, so the paths shown return true or false, never null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Services;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

public class TimeServerAvailableProvider : ITimeServerAvailableProvider
{
    /// <summary>
    /// NTP uses UDP port 123, and every host is checked on this port.
    /// </summary>
    private const int _ntpServerPort = 123;
    private readonly IHostnameParser _hostnameParser;
    private readonly ILogger<TimeServerAvailableProvider> _logger;
    private readonly INetworkInformationService _networkInformationService;
    private readonly ITimeServerAddressService _timeServerProvider;

    public TimeServerAvailableProvider(INetworkInformationService networkInformationService,
        IHostnameParser hostnameParser,
        ITimeServerAddressService timeServerProvider,
        ILogger<TimeServerAvailableProvider> logger)
    {
        _networkInformationService = networkInformationService;
        _hostnameParser = hostnameParser;
        _timeServerProvider = timeServerProvider;
        _logger = logger ?? NullLogger<TimeServerAvailableProvider>.Instance;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public bool? Value
    {
        get
        {
            var isTimeServerAvailable = GetTimeServerAvailable();

            _logger.LogTrace("{Provider} returns {IsTimeServerAvailable}.", nameof(TimeServerAvailableProvider),
                isTimeServerAvailable);
            return isTimeServerAvailable;
        }
    }

    private async Task<bool?> GetAvailableTimeServers(CancellationToken cancellationToken)
    {
        // The linked source lets this method cancel the per-server checks without touching the
        // caller's token.
        using var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        // Select is lazy, so each check starts only when the loop below reaches it, and the
        // servers are probed one at a time. For example, with servers "a b c", if "a" fails and
        // "b" succeeds, then "c" is never contacted.
        IEnumerable<Task<bool>> tasks = _timeServerProvider.GetTimeServers()
            .Select(x => IsTimeServerAvailableAsync(x, _ntpServerPort, cancellationTokenSource.Token));

        var result = await GetFirstAvailableTimeServer(tasks, cancellationToken);
        _logger.LogTrace("First available time server was received. Cancel other {MethodName} tasks.",
            nameof(IsTimeServerAvailableAsync));

        // Cancels the linked token that every started check received. The outer token stays
        // untouched.
        cancellationTokenSource.Cancel();

        return result;
    }

    private async Task<bool> GetFirstAvailableTimeServer(IEnumerable<Task<bool>> tasks,
        CancellationToken cancellationToken)
    {
        // Each enumeration step creates and starts the next check. An empty server list skips the
        // loop and ends in false.
        foreach (Task<bool> completedTask in tasks)
        {
            // This tests the outer token rather than the linked one. With GetTimeServerAvailable
            // as the caller, that token is never cancelled.
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogTrace("Task '{MethodName}' was cancelled.", nameof(GetFirstAvailableTimeServer));
                return false;
            }

            // A false result, including one for an unresolvable host, moves on to the next server.
            if (await completedTask is true)
            {
                return true;
            }
        }

        _logger.LogDebug("No timeserver returned a valid response.");
        return false;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private bool? GetTimeServerAvailable()
    {
        using CancellationTokenSource cancellationTokenSource = new();
        // Result blocks until the servers have been tried in turn, so one read of Value can take
        // as long as all the checks added together.
        return GetAvailableTimeServers(cancellationTokenSource.Token).Result;
    }

    private async Task<bool> IsTimeServerAvailableAsync(string hostName, int port, CancellationToken cancellationToken)
    {
        _logger.LogInformation("Timeserver to check availability: Host='{HostName}', Port='{Port}'.", hostName, port);
        // A host that cannot be parsed or resolved counts as unavailable, with no network call
        // made.
        IPAddress? ip = _hostnameParser.Parse(hostName);
        if (ip is null)
        {
            return false;
        }

        return await _networkInformationService.IsTimeServerResponseValidAsync(ip, port, cancellationToken);
    }
}
