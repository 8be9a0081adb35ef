using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the start date of the XENTRY licence.
/// </summary>
public interface IStartDateProvider : IProvider<DateTime?>
{
}
