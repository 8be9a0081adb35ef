using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides the list of sites that are accessed without the proxy server.
/// </summary>
public interface IBypassListProvider : IProvider<IReadOnlyCollection<string>?>
{
}
