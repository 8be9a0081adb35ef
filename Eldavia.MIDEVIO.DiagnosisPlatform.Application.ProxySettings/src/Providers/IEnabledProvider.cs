using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides whether the manual configured proxy is enabled.
/// </summary>
public interface IEnabledProvider : IProvider<bool?>
{
}
