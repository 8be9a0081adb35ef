/*
 * Request for the proxy settings of Url, answered through MediatR with a ProxyModel.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Queries;

[ExcludeFromCodeCoverage]
public record GetProxyQuery : IRequest<ProxyModel>
{
    public string Url { get; set; } = string.Empty;
}
