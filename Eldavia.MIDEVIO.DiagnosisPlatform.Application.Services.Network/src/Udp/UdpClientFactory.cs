/*
 * Supplies a new UDP client adapter on every call to Create, exposed through the IUdpClient
 * abstraction that the NTP service uses.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Udp;
using Thinktecture.Net.Sockets;
using Thinktecture.Net.Sockets.Adapters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Udp;

/// <inheritdoc/>
public class UdpClientFactory : IUdpClientFactory
{
    /// <inheritdoc/>
    public IUdpClient Create()
    {
        // A new instance per call; the caller owns and disposes it.
        return new UdpClientAdapter();
    }
}
