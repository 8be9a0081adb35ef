/*
 * A request with no data that asks MediatR for the current NetworkModel.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Queries;

[ExcludeFromCodeCoverage]
public class GetNetworkQuery : IRequest<NetworkModel>
{
}
