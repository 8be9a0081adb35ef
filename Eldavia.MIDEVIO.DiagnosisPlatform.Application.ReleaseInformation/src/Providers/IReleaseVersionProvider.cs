using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides the version of the installed release.
/// </summary>
public interface IReleaseVersionProvider : IProvider<string?>
{
}
