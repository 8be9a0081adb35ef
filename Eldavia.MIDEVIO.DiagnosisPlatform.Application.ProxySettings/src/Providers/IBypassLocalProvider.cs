using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides whether local addresses are accessed without the proxy server.
/// </summary>
public interface IBypassLocalProvider : IProvider<bool?>
{
}
