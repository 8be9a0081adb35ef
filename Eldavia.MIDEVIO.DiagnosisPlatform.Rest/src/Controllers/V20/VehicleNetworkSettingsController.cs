using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Headers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting the vehicle network settings of the workshop
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class VehicleNetworkSettingsController : ControllerBase
{
    private readonly IMapperService _mapperService;
    private readonly IMediator _mediator;

    public VehicleNetworkSettingsController(IMediator mediator, IMapperService mapperService)
    {
        _mediator = mediator;
        _mapperService = mapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the vehicle LAN settings, its secrets encrypted with the caller's public key
    /// </summary>
    /// <param name="publicKey">The caller's public key (PEM)</param>
    /// <response code="200">Vehicle LAN settings successfully retrieved</response>
    /// <response code="404">No vehicle LAN settings found</response>
    /// <returns>A vehicle LAN settings object</returns>
    [HttpGet]
    [Route(ApiRoutes.VehicleNetworkSettings.GetLan)]
    [ProducesResponseType(200, Type = typeof(VehicleLanSettingsResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> GetLan([FromHeader(Name = VehicleNetworkSettingsHeaderFields.PublicKey)] string? publicKey)
    {
        var lanSettings = await _mediator.Send(new GetVehicleLanSettingsQuery { PublicKey = publicKey! });
        if (lanSettings == null)
        {
            return NotFound();
        }

        var response = _mapperService.ConvertModelToResponse<VehicleLanSettingsModel, VehicleLanSettingsResponse>(lanSettings);

        return Ok(response);
    }

    /// <summary>
    /// A GET endpoint that returns the vehicle Wi-Fi settings, its secrets encrypted with the caller's public key
    /// </summary>
    /// <param name="publicKey">The caller's public key (PEM)</param>
    /// <response code="200">Vehicle Wi-Fi settings successfully retrieved</response>
    /// <response code="404">No vehicle Wi-Fi settings found</response>
    /// <returns>A vehicle Wi-Fi settings object</returns>
    [HttpGet]
    [Route(ApiRoutes.VehicleNetworkSettings.GetWifi)]
    [ProducesResponseType(200, Type = typeof(VehicleWifiSettingsResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> GetWifi([FromHeader(Name = VehicleNetworkSettingsHeaderFields.PublicKey)] string? publicKey)
    {
        var wifiSettings = await _mediator.Send(new GetVehicleWifiSettingsQuery { PublicKey = publicKey! });
        if (wifiSettings == null)
        {
            return NotFound();
        }

        var response = _mapperService.ConvertModelToResponse<VehicleWifiSettingsModel, VehicleWifiSettingsResponse>(wifiSettings);

        return Ok(response);
    }
}
