using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

/// <summary>
/// Provider of the online state.
/// </summary>
public interface IOnlineProvider : IProvider<bool?>
{
}
