using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Queries;

/// <summary>
/// Get image information query
/// </summary>
[ExcludeFromCodeCoverage] // this class does not contain logic that should be included for code coverage reporting
public class GetImageInformationQuery : IRequest<ImageInformationModel>;
