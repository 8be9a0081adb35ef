/*
 * Creates UDP clients typed as the Thinktecture interface rather than the concrete socket class.
 */
using Thinktecture.Net.Sockets;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Network.Contracts.Udp;

public interface IUdpClientFactory
{
    IUdpClient Create();
}
