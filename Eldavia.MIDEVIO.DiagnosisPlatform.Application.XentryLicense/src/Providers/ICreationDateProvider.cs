using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Providers;

/// <summary>
/// Provides the creation date of the XENTRY licence.
/// </summary>
public interface ICreationDateProvider : IProvider<DateTime?>
{
}
