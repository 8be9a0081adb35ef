using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides the url of the proxy configuration script.
/// </summary>
public interface IConfigUrlProvider : IProvider<string?>
{
}
