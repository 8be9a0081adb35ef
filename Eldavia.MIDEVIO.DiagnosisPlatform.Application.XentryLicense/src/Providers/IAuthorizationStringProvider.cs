using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the authorization string of the XENTRY licence.
/// </summary>
public interface IAuthorizationStringProvider : IProvider<string?>
{
}
