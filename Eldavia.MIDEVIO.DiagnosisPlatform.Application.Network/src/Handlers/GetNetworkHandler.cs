/*
 * Answers a GetNetworkQuery through MediatR by returning the network snapshot from the injected
 * INetworkProvider. The request carries no data, and the cancellation token is not used.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Handlers;

public class GetNetworkHandler : IRequestHandler<GetNetworkQuery, NetworkModel>
{
    private readonly INetworkProvider _networkProvider;

    public GetNetworkHandler(INetworkProvider networkProvider)
    {
        _networkProvider = networkProvider;
    }

    public async Task<NetworkModel> Handle(GetNetworkQuery request, CancellationToken cancellationToken)
    {
        // Reading Value does all the work synchronously before Task.FromResult wraps it. With
        // AddNetworkServices this runs the simulated provider first and only then the real
        // provider chain.
        return await Task.FromResult(_networkProvider.Value);
    }
}
