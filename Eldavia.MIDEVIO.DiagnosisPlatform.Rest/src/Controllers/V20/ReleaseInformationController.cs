/*
 * Serves release information through one GET endpoint on the version 2.0 route. A MediatR query
 * fetches the ReleaseInformationModel, and the mapper service converts it to
 * ReleaseInformationResponse before it is wrapped in a 200 result. When the query yields null, the
 * action returns 404 without calling the mapper. Apart from the extension namespace import, the
 * flow matches the other version 2.0 read controllers.
 */
using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.Extensions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting release information
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class ReleaseInformationController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public ReleaseInformationController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the release information
    /// </summary>
    /// <response code="200">Release information successfully retrieved</response>
    /// <response code="404">No release information found</response>
    /// <returns>A release information object</returns>
    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(ReleaseInformationResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get()
    {
        var releaseInformation = await _mediator.Send(new GetReleaseInformationQuery());
        // A null result from the handler is the only not-found signal, and any other model is
        // passed to the mapper as returned.
        if (releaseInformation == null)
        {
            return NotFound();
        }

        // The mapper needs both the model and response types, which are constrained to IModel and
        // IResponse.
        var response = _mapperService.ConvertModelToResponse<ReleaseInformationModel, ReleaseInformationResponse>(releaseInformation);

        return Ok(response);
    }
}
