using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

/// <summary>
/// Provides the release information.
/// </summary>
public interface IReleaseInformationProvider : IProvider<ReleaseInformationModel>
{
}
