using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

/// <summary>
/// Provider of the Windows display version.
/// </summary>
public interface IDisplayVersionProvider : IProvider<string?>
{
}
