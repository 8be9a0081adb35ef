using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides the installation date of the release.
/// </summary>
public interface IReleaseInstallationDateProvider : IProvider<DateTime?>
{
}
