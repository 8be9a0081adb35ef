using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Queries;

/// <summary>
/// Query for get device information.
/// </summary>
[ExcludeFromCodeCoverage]
public class GetDeviceInformationQuery : IRequest<DeviceInformationModel> { }
