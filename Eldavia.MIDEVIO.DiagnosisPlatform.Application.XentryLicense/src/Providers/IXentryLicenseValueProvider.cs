using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the value of the XENTRY licence.
/// </summary>
public interface IXentryLicenseValueProvider : IProvider<string?>
{
}
