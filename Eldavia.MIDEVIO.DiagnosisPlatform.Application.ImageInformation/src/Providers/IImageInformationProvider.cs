using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;

/// <summary>
/// Provides the image information.
/// </summary>
public interface IImageInformationProvider : IProvider<ImageInformationModel>
{
}
