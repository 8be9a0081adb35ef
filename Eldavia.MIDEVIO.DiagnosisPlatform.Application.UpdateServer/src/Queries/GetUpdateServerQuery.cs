/*
 * Parameterless MediatR request for the current UpdateServerModel; having no fields, every
 * instance asks the same question.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Queries;

[ExcludeFromCodeCoverage(
  Justification =
    "Exclude because of failed regression: https://github.com/danielpalme/ReportGenerator/issues/1315")]
public class GetUpdateServerQuery : IRequest<UpdateServerModel> { }
