/*
 * MediatR request with no payload whose handler answers with a ReleaseInformationModel.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Queries;

[ExcludeFromCodeCoverage]
public class GetReleaseInformationQuery : IRequest<ReleaseInformationModel>;
