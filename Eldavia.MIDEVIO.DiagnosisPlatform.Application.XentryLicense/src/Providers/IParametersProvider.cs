using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the parameters of the XENTRY licence.
/// </summary>
public interface IParametersProvider : IProvider<string?>
{
}
