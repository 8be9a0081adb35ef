/*
 * Answers a GetUpdateServerQuery through MediatR with the value of the injected
 * IUpdateServerProvider, which the shown registration wraps in the simulated decorator over the
 * real provider.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

using MediatR;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Handlers;

public class GetUpdateServerHandler : IRequestHandler<GetUpdateServerQuery, UpdateServerModel>
{
  private readonly IUpdateServerProvider _updateServerProvider;

  public GetUpdateServerHandler(IUpdateServerProvider updateServerProvider)
  {
    _updateServerProvider = updateServerProvider;
  }

  public async Task<UpdateServerModel> Handle(
    GetUpdateServerQuery request,
    CancellationToken cancellationToken)
  {
    // The provider is synchronous, so Task.FromResult only wraps its value; each request reads
    // Value again rather than keeping a result.
    return await Task.FromResult(_updateServerProvider.Value);
  }
}
