using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting device information
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class DeviceInformationController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public DeviceInformationController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the device information
    /// </summary>
    /// <response code="200">Device information successfully retrieved</response>
    /// <response code="404">No device information found</response>
    /// <returns>A device information object</returns>
    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(DeviceInformationResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get()
    {
        var deviceInformation = await _mediator.Send(new GetDeviceInformationQuery());
        if (deviceInformation == null)
        {
            return NotFound();
        }

        var response = _mapperService.ConvertModelToResponse<DeviceInformationModel, DeviceInformationResponse>(deviceInformation);

        return Ok(response);
    }
}
