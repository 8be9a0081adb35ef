/*
 * Exposes one GET endpoint on the version 2.0 route that returns proxy settings. Retrieval goes
 * through a MediatR query, and the controller only converts the resulting domain model to the
 * response contract through the injected mapper service. The controller keeps no state beyond the
 * two injected services.
 */
using System;
using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;


namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting proxy settings
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class ProxySettingsController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public ProxySettingsController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(ProxySettingsResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get()
    {
        var proxySettingsModel = await _mediator.Send(new GetProxySettingsQuery());

        // A null model means no settings are available, so the action returns 404 with no body
        // before the mapper is called.
        if (proxySettingsModel == null)
        {
            return NotFound();
        }

        // Both generic types are named explicitly because the mapper's IModel and IResponse
        // constraints cannot be inferred from the argument alone.
        var response = _mapperService.ConvertModelToResponse<ProxySettingsModel, ProxySettingsResponse>(proxySettingsModel);

        return Ok(response);
    }
}
