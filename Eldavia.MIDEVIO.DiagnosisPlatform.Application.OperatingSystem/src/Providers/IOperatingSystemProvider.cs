using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

/// <summary>
/// Provider of the operating system information.
/// </summary>
public interface IOperatingSystemProvider : IProvider<OperatingSystemModel>
{
}
