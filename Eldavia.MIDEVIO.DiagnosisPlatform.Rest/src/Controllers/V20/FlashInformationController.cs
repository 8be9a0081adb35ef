/*
 * Serves one GET endpoint for flash information. It sends a GetFlashInformationQuery with no
 * arguments through MediatR and answers 404 when the handler returns null. Otherwise it converts
 * the FlashInformationModel into a FlashInformationResponse with the mapper service and returns it
 * with status 200. The [controller] token in the route resolves to FlashInformation.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

using Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;


[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class FlashInformationController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public FlashInformationController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    [ProducesResponseType(typeof(FlashInformationResponse), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [Route("")]
    [HttpGet]
    public async Task<IActionResult> Get()
    {
        var result = await _mediator.Send(new GetFlashInformationQuery());
        // A null result is the only way this action signals not-found, and this check means the
        // mapper is never called with null.
        if (result == null)
        {
            return NotFound();
        }

        var returnedResult = _mapperService.ConvertModelToResponse<FlashInformationModel, FlashInformationResponse>(result);
        return Ok(returnedResult);
    }
}
