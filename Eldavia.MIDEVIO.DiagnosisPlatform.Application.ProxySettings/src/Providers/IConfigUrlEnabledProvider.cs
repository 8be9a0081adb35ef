using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides whether the proxy configuration url is used.
/// </summary>
public interface IConfigUrlEnabledProvider : IProvider<bool?>
{
}
