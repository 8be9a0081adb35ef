/*
 * Returns Xentry license information and can refresh it first. When the license-server-update
 * header is true, an update command is sent through MediatR, and its result is echoed in an
 * update-result response header. The license is then read with a separate query in either case. A
 * null read yields 404. Otherwise the model is mapped to XentryLicenseResponse and returned with
 * 200.
 */
using System.Linq;
using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Commands;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.XentryLicense.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;


namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting xentry license information
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class XentryLicenseController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public XentryLicenseController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the xentry license information, optionally updating it first
    /// </summary>
    /// <response code="200">License information successfully retrieved</response>
    /// <response code="404">No license information found</response>
    /// <returns>A license information object</returns>
    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(XentryLicenseResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get([FromHeader(Name = "license-server-update")] bool update = false)
    {
        // The header is bound as a bool, so when it is absent the default false skips the update
        // entirely.
        if (update)
        {
            var updateResult = await _mediator.Send(new UpdateXentryLicenseCommand());
            // The header is added before the read, so even a 404 response still carries the update
            // outcome.
            Response.Headers.Append("update-result", updateResult.ToString());
        }

        // The query runs after any update command, so the response shows the state left by that
        // command.
        var xentryLicenseInformation = await _mediator.Send(new GetXentryLicenseQuery());
        if (xentryLicenseInformation == null)
        {
            return NotFound();
        }

        var response = _mapperService.ConvertModelToResponse<XentryLicenseModel, XentryLicenseResponse>(xentryLicenseInformation);

        return Ok(response);
    }
}
