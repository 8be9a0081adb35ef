using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides the numbers of the add-ons that might have to be installed.
/// </summary>
public interface IInstallableAddonsProvider : IProvider<IReadOnlyCollection<int>>
{
}
