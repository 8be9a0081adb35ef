// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
using System.Net;
using System.Net.Sockets;

namespace Thinktecture.Net.Sockets.Adapters;

public class UdpClientAdapter : IUdpClient
{
    private readonly UdpClient _udpClient = new();

    public void Connect(IPAddress addr, int port) => _udpClient.Connect(addr, port);

    public Task<int> SendAsync(byte[] datagram, int bytes) => _udpClient.SendAsync(datagram, bytes);

    public ValueTask<UdpReceiveResult> ReceiveAsync(CancellationToken cancellationToken) => _udpClient.ReceiveAsync(cancellationToken);

    public void Dispose() => _udpClient.Dispose();
}
