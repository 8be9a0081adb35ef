using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides the numbers of the installed add-ons.
/// </summary>
public interface IInstalledAddonsProvider : IProvider<IReadOnlyCollection<int>>
{
}
