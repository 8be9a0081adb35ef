// Stand-in for the Thinktecture abstractions library, which no package registry here serves:
// a thin pass-through to .NET with only the members this solution calls.
using System.Net;
using System.Net.Sockets;

namespace Thinktecture.Net.Sockets;

public interface IUdpClient : IDisposable
{
    void Connect(IPAddress addr, int port);

    Task<int> SendAsync(byte[] datagram, int bytes);

    ValueTask<UdpReceiveResult> ReceiveAsync(CancellationToken cancellationToken);
}
