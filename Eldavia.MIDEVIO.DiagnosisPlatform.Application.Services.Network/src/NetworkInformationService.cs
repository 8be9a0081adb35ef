/*
 * Answers two connectivity checks: whether a configured test site answers an HTTP GET with a
 * success status, and whether a time server at a given address and port returns a timestamp within
 * a configured number of seconds. Both checks read their settings from the injected options on
 * each call. The time check hands the UDP exchange to the NTP service and races it against a
 * delay. When the delay wins, it stops the NTP request through a linked token source.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IHttpClientService = Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService.Contracts.IHttpClientService;
using INtpService = Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Ntp.INtpService;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network;

/// <inheritdoc/>
public class NetworkInformationService : INetworkInformationService
{
    /// <summary>
    /// Read through Value on every call, so both checks use the current test-site URL and receive
    /// timeout.
    /// </summary>
    private readonly IOptions<NetworkServiceOptions> _configuration;
    private readonly IHttpClientService _httpClientService;
    private readonly ILogger<NetworkInformationService> _logger;
    private readonly INtpService _ntpService;

    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkInformationService"/> class.
    /// </summary>
    /// <param name="httpClientService">The <see cref="IHttpClientService"/>.</param>
    /// <param name="ntpService">The <see cref="INtpService"/>.</param>
    /// <param name="configuration">The <see cref="NetworkServiceOptions"/>.</param>
    /// <param name="logger">The <see cref="ILogger"/>.</param>
    public NetworkInformationService(
        IHttpClientService httpClientService,
        INtpService ntpService,
        IOptions<NetworkServiceOptions> configuration,
        ILogger<NetworkInformationService> logger)
    {
        _httpClientService = httpClientService;
        _ntpService = ntpService;
        _configuration = configuration;
        // A null logger falls back to a no-op instance, so the methods below can log without null
        // checks.
        _logger = logger ?? NullLogger<NetworkInformationService>.Instance;
    }

    /// <inheritdoc/>
    public async Task<bool?> IsConnectionTestSiteReachableAsync(CancellationToken cancellationToken = default)
    {
        // Known network and URL failures, and cancellations or timeouts that surface as
        // TaskCanceledException, become false; any other exception reaches the caller.
        try
        {
            using HttpClient httpClient = _httpClientService.CreateHttpClientForAddress(_configuration.Value.OnlineConnectionTestSiteUrl);
            HttpResponseMessage response = await httpClient.GetAsync(_configuration.Value.OnlineConnectionTestSiteUrl, cancellationToken);
            // Only 2xx status codes give true; for example, a 404 or 500 response yields false
            // rather than an exception.
            return response.IsSuccessStatusCode;
        }
        catch (Exception exception) when
        (exception is InvalidOperationException or
        HttpRequestException or
        UriFormatException)
        {
            _logger.LogWarning(exception, "Encountered exception while trying to get online status.");
            return false;
        }
        catch (TaskCanceledException)
        {
            // Cancellation, including an HttpClient timeout, ends the check as unreachable without
            // logging a warning.
            return false;
        }
    }

    /// <inheritdoc/>
    public async Task<bool> IsTimeServerResponseValidAsync(IPAddress address, int port, CancellationToken cancellationToken)
    {
        // Linked to the caller's token, so either the caller or the timeout branch below can stop
        // the NTP request; it is disposed in the finally block.
        CancellationTokenSource cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        Task timeoutTask;
        Task<DateTime?>? getDateTimeFromNtpTask;

        try
        {
            // With a setting of 5, this task finishes after 5 seconds. If the caller's token is
            // already cancelled, Task.Run completes it as cancelled at once, WhenAny picks it, and
            // the method returns false.
            timeoutTask = Task.Run(async () => await Task.Delay(TimeSpan.FromSeconds(_configuration.Value.UdpClientReceiveTimeoutInSeconds)), cancellationToken);
            getDateTimeFromNtpTask = _ntpService.GetDateTimeFromNtpAsync(address, port, cancellationTokenSource.Token);

            // Whichever task completes first wins; a faulted or cancelled NTP task also counts as
            // completed and is then awaited below.
            if (await Task.WhenAny(getDateTimeFromNtpTask, timeoutTask) == timeoutTask)
            {
                _logger.LogTrace("'{Timeout}' seconds timeout received, while waiting for ntp response. Cancel {MethodName} task.", _configuration.Value.UdpClientReceiveTimeoutInSeconds, nameof(INtpService.GetDateTimeFromNtpAsync));
                // Signals the still-running NTP request through the linked token so it stops at
                // its next cancellation check.
                cancellationTokenSource.Cancel();
                return false;
            }

            // Rethrows if the NTP task faulted or was cancelled; otherwise yields the parsed time
            // or null.
            DateTime? ntpDateTime = await getDateTimeFromNtpTask;
            _logger.LogInformation("Received '{Result}' (UTC) from time server '{Address}:{Port}'.", ntpDateTime, address, port);

            // Null means the NTP service hit a handled error or saw cancellation, so the server
            // counts as invalid.
            return ntpDateTime != null;
        }
        finally
        {
            cancellationTokenSource?.Dispose();
        }
    }
}
