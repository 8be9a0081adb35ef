using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;

/// <summary>
/// Provider of the flash information.
/// </summary>
public interface IFlashInformationProvider : IProvider<FlashInformationModel>
{
}
