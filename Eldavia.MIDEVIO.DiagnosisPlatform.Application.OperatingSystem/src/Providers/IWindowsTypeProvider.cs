using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

/// <summary>
/// Provider of the Windows type.
/// </summary>
public interface IWindowsTypeProvider : IProvider<OperatingSystemType>
{
}
