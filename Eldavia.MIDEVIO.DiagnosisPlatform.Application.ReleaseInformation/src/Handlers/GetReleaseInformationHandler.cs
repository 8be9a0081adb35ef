// PLATFORM: .NET
// PURPOSE:  This Handler will get the release information for the diagnosis 
//            api.
// DEPENDENCIES
using System.Threading;
using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;


// NAMESPACE
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Handlers;


// CLASS -----------------------------------------------------------------------

public class GetReleaseInformationHandler
    : IRequestHandler<GetReleaseInformationQuery, ReleaseInformationModel>
{
    /// <summary>
    /// The provider whose Value is handed back for every query; the handler keeps no other state.
    /// </summary>
    private readonly IReleaseInformationProvider _releaseInformationProvider;

    /// <summary>
    /// The provider is stored as given, so it decides what every later Handle call returns.
    /// </summary>
    public GetReleaseInformationHandler(IReleaseInformationProvider releaseInformationProvider)
    {
        _releaseInformationProvider = releaseInformationProvider;
    }

    /// <summary>
    /// Both the query and the cancellation token are ignored, and Value is read synchronously and
    /// wrapped in an already completed task, so each call returns whatever the provider holds at
    /// that moment.
    /// </summary>
    public async Task<ReleaseInformationModel> Handle(
        GetReleaseInformationQuery request, 
        CancellationToken cancellationToken ) 
        => await Task.FromResult(_releaseInformationProvider.Value);
}
