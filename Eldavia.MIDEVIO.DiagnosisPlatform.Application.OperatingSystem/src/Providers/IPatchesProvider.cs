using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

/// <summary>
/// Provider of the installed Windows hotfixes.
/// </summary>
public interface IPatchesProvider : IProvider<IEnumerable<string>>
{
}
