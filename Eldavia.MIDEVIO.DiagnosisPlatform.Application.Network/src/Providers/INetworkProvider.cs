using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

/// <summary>
/// Provider of the network information.
/// </summary>
public interface INetworkProvider : IProvider<NetworkModel>
{
}
