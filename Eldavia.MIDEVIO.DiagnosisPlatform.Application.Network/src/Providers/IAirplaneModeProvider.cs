using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

/// <summary>
/// Provider of the airplane mode state.
/// </summary>
public interface IAirplaneModeProvider : IProvider<bool?>
{
}
