/*
 * A MediatR request with no fields, answered by a handler with a ProxySettingsModel.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Queries;

[ExcludeFromCodeCoverage]
public record GetProxySettingsQuery : IRequest<ProxySettingsModel>
{
}
