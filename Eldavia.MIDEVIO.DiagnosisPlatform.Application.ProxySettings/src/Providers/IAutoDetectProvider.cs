using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides whether the proxy is detected automatically.
/// </summary>
public interface IAutoDetectProvider : IProvider<bool?>
{
}
