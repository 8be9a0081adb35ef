/*
 * Answers a GetImageInformationQuery sent through MediatR by returning whatever the injected image
 * information provider reports. The handler holds no state of its own and ignores both the query
 * contents and the cancellation token.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Handlers;

/// <summary>
/// Handles <see cref="GetImageInformationQuery"/>.
/// </summary>
public class GetImageInformationHandler(IImageInformationProvider imageInformationProvider) : IRequestHandler<GetImageInformationQuery, ImageInformationModel>
{
    private readonly IImageInformationProvider _imageInformationProvider = imageInformationProvider;

    /// <inheritdoc />
    public async Task<ImageInformationModel> Handle(GetImageInformationQuery request, CancellationToken cancellationToken)
    {
        // Reading Value does the work synchronously, and Task.FromResult only wraps the finished
        // result.
        return await Task.FromResult(_imageInformationProvider.Value);
    }
}
