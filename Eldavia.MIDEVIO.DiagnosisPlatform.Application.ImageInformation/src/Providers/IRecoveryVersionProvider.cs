using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;

/// <summary>
/// Provides the version of the recovery image.
/// </summary>
public interface IRecoveryVersionProvider : IProvider<string?>
{
}
