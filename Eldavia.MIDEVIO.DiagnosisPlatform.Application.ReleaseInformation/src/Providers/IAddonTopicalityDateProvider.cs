using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides the date of the last successful add-on synchronization.
/// </summary>
public interface IAddonTopicalityDateProvider : IProvider<DateTime?>
{
}
