using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides the password of the manual configured proxy.
/// </summary>
public interface IPasswordProvider : IProvider<string?>
{
}
