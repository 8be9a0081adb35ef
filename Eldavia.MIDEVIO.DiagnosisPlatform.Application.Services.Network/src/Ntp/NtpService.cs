/*
 * Queries a time server over UDP and turns its reply into a UTC DateTime. GetDateTimeFromNtpAsync
 * connects a fresh client from the factory, sends a 48-byte request and awaits one reply. It
 * passes the reply buffer to a converter, which reads the seconds and fraction words at the
 * transmit timestamp offset and adds them to a 1900 epoch. Cancellation checks between the steps,
 * and a filter for socket and argument errors, make the method return null instead of a time.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Ntp;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Udp;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Ntp;

/// <inheritdoc/>
public class NtpService : INtpService
{
    /// <summary>
    /// NTP timestamps count seconds from this instant, in UTC.
    /// </summary>
    private static readonly DateTime _ntpStartDateTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Each timestamp is two 4-byte words: whole seconds first, then the fraction of a second.
    /// </summary>
    private const int _ntpBlockSize = 4;
    private const byte _ntpRequestHeader = 0x1B;
    private const int _ntpRequestHeaderSize = 48;
    private const int _transmitTimestampOffset = 40;
    private readonly ILogger<NtpService> _logger;
    private readonly IUdpClientFactory _udpClientFactory;

    /// <summary>
    /// Initializes a new instance of the <see cref="NtpService"/> class.
    /// </summary>
    /// <param name="udpClientFactory">The <see cref="IUdpClientFactory"/>.</param>
    /// <param name="logger">The <see cref="ILogger"/> to log information and warnings.</param>
    public NtpService(IUdpClientFactory udpClientFactory, ILogger<NtpService> logger)
    {
        _udpClientFactory = udpClientFactory;
        _logger = logger ?? NullLogger<NtpService>.Instance;
    }

    /// <inheritdoc/>
    public async Task<DateTime?> GetDateTimeFromNtpAsync(IPAddress address, int port, CancellationToken cancellationToken)
    {
        try
        {
            // Each call gets its own client, which is disposed when the method leaves, including
            // on the early null returns.
            using var udpClient = _udpClientFactory.Create();
            // Connecting fixes the remote endpoint, so the send and receive calls below take no
            // address.
            udpClient.Connect(address, port);

            byte[] ntpRequestData = new byte[_ntpRequestHeaderSize];
            // Only the first byte is set; the other 47 stay zero.
            ntpRequestData[0] = _ntpRequestHeader;

            _logger.LogTrace("Send ntp request to '{Address}:{Port}'...", address, port);

            // The token is checked before sending, after sending and after receiving; at each
            // point a requested cancellation returns null rather than throwing.
            if (IsTaskCancelled(cancellationToken))
            {
                return null;
            }

            await udpClient.SendAsync(ntpRequestData, ntpRequestData.Length);

            if (IsTaskCancelled(cancellationToken))
            {
                return null;
            }

            _logger.LogTrace("Wait for ntp response...");

            // The token is passed through, so the wait itself can observe cancellation.
            UdpReceiveResult udpReceiveResult = await udpClient.ReceiveAsync(cancellationToken);

            if (IsTaskCancelled(cancellationToken))
            {
                return null;
            }

            DateTime dateTime = ConvertNtpBufferToTransmitTimestampDateTime(udpReceiveResult.Buffer);

            _logger.LogTrace("Received DateTime '{NetworkDateTime}' from time server.", dateTime);

            return dateTime;
        }
        catch (Exception exception) when
        (exception is ObjectDisposedException or
        ArgumentNullException or
        ArgumentOutOfRangeException or
        SocketException or
        InvalidOperationException)
        {
            // Logged as an error and reported as null, which the network information service
            // treats as an invalid server response.
            _logger.LogError(exception, "An exception while trying to get data from NTP server occured.");
            return null;
        }
    }

    /// <summary>
    /// Logs at trace level when cancellation is requested, so each early return leaves a record.
    /// </summary>
    private bool IsTaskCancelled(CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogTrace("Task '{MethodName}' was cancelled.", nameof(GetDateTimeFromNtpAsync));
            return true;
        }

        return false;
    }

    private static DateTime ConvertNtpBufferToTransmitTimestampDateTime(byte[] ntpData)
    {
        byte[] integerBytes = new byte[_ntpBlockSize];
        byte[] fractionsBytes = new byte[_ntpBlockSize];

        // Copies bytes 40–43 (seconds) and 44–47 (fraction) of the reply.
        Array.Copy(ntpData, _transmitTimestampOffset, integerBytes, 0, _ntpBlockSize);
        Array.Copy(ntpData, _transmitTimestampOffset + _ntpBlockSize, fractionsBytes, 0, _ntpBlockSize);

        // BitConverter reads in host order; reversing the bytes gives the value the big-endian NTP
        // field holds when the host is little-endian.
        var integer = BitConverter.ToUInt32(integerBytes).ToReversedUInt();
        var fraction = BitConverter.ToUInt32(fractionsBytes).ToReversedUInt();

        // The fraction counts units of 1/2^32 second, so multiplying by 1000 and dividing by 2^32
        // gives truncated milliseconds. Example: integer 2 and fraction 0x80000000 give 2000 + 500
        // = 2500 ms, i.e. 1900-01-01 00:00:02.5 UTC.
        ulong milliseconds = (integer * 1000ul) + (fraction * 1000ul / 0x100000000ul);

        return _ntpStartDateTime.AddMilliseconds(milliseconds);
    }
}
