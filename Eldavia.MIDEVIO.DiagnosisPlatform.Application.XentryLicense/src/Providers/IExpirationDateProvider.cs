using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the expiration date of the XENTRY licence.
/// </summary>
public interface IExpirationDateProvider : IProvider<DateTime?>
{
}
