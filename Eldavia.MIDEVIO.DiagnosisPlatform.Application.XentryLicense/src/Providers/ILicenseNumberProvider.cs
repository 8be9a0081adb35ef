using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the number of the XENTRY licence.
/// </summary>
public interface ILicenseNumberProvider : IProvider<int?>
{
}
