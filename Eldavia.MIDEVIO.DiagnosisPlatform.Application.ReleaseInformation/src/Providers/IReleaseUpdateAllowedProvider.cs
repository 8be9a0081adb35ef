using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides whether an update of the release is allowed.
/// </summary>
public interface IReleaseUpdateAllowedProvider : IProvider<bool?>
{
}
