using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Proxy.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Headers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting the proxy to use for an url
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class ProxyController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public ProxyController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the proxy to use for the url given in the header
    /// </summary>
    /// <param name="url">The url to resolve the proxy for</param>
    /// <response code="200">Proxy successfully retrieved</response>
    /// <response code="404">No proxy found</response>
    /// <returns>A proxy object</returns>
    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(ProxyResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get([FromHeader(Name = ProxyHeaderFields.Url)] string? url)
    {
        var proxy = await _mediator.Send(new GetProxyQuery { Url = url! });
        if (proxy == null)
        {
            return NotFound();
        }

        var response = _mapperService.ConvertModelToResponse<ProxyModel, ProxyResponse>(proxy);

        return Ok(response);
    }
}
