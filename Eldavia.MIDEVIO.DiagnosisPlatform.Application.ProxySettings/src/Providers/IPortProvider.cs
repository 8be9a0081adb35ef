using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Providers;

/// <summary>
/// Provides the port of the manual configured proxy.
/// </summary>
public interface IPortProvider : IProvider<int?>
{
}
