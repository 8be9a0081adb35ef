using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;

/// <summary>
/// Provider of the time server availability.
/// </summary>
public interface ITimeServerAvailableProvider : IProvider<bool?>
{
}
