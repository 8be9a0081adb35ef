using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides the username of the manual configured proxy.
/// </summary>
public interface IUsernameProvider : IProvider<string?>
{
}
