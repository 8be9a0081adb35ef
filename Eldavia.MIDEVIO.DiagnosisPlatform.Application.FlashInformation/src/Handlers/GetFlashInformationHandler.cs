/*
 * Answers a flash information query by returning whatever the injected flash information provider
 * currently yields, with no logic of its own.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Handlers;

public class GetFlashInformationHandler : IRequestHandler<GetFlashInformationQuery, FlashInformationModel>
{
    private readonly IFlashInformationProvider _flashInformationProvider;

    public GetFlashInformationHandler(IFlashInformationProvider flashInformationProvider)
    {
        _flashInformationProvider = flashInformationProvider;
    }

    public async Task<FlashInformationModel> Handle(GetFlashInformationQuery request,
        CancellationToken cancellationToken)
    {
        // The provider is read synchronously and wrapped in a completed task; the cancellation
        // token is never checked, so cancelling has no effect once the handler runs.
        return await Task.FromResult(_flashInformationProvider.Value);
    }
}
