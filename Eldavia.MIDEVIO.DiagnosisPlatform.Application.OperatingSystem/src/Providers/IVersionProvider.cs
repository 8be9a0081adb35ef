using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

/// <summary>
/// Provider of the Windows version.
/// </summary>
public interface IVersionProvider : IProvider<VersionModel?>
{
}
