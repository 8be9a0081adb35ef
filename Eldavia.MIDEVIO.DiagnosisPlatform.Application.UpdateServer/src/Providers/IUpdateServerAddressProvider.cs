using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;

/// <summary>
/// Provides the address of the update server.
/// </summary>
public interface IUpdateServerAddressProvider : IProvider<string?>
{
}
