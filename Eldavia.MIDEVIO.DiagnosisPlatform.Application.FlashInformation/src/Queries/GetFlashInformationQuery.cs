/*
 * A request with no parameters that exists only to be answered with a flash information model.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Queries;

[ExcludeFromCodeCoverage(Justification = "No logic to test.")]
public class GetFlashInformationQuery : IRequest<FlashInformationModel>;
