using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.Extensions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting update server information
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class UpdateServerController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public UpdateServerController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the update server information
    /// </summary>
    /// <response code="200">Update server information successfully retrieved</response>
    /// <response code="404">No update server information found</response>
    /// <returns>An update server information object</returns>
    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(UpdateServerResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get()
    {
        var updateServerInformation = await _mediator.Send(new GetUpdateServerQuery());
        if (updateServerInformation == null)
        {
            return NotFound();
        }

        var response = _mapperService.ConvertModelToResponse<UpdateServerModel, UpdateServerResponse>(updateServerInformation);

        return Ok(response);
    }
}
