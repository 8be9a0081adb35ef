/*
 * A parameterless MediatR request; sending it yields an OperatingSystemModel from its registered
 * handler.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Queries;

[ExcludeFromCodeCoverage]
public record GetOperatingSystemQuery : IRequest<OperatingSystemModel>
{
}
