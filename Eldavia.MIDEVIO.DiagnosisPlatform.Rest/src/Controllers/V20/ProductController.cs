using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.MiddleWare;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Controllers.V20;

/// <summary>
/// The api controller for getting product information
/// </summary>
[ApiController]
[ApiVersion("2.0")]
[Route("api/v{version:apiVersion}/[controller]")]
[Produces("application/json")]
[ApiKeyAuthenticationFromHeader]
public class ProductController : ControllerBase
{
    private readonly IMediator _mediator;
    private readonly IProductMapperService _productMapperService;

    public ProductController(IMediator mediator, IProductMapperService productMapperService)
    {
        _mediator = mediator;
        _productMapperService = productMapperService;
    }

    /// <summary>
    /// A GET endpoint that returns the product information, named after the product type and the device's platform
    /// </summary>
    /// <response code="200">Product information successfully retrieved</response>
    /// <response code="404">No product or device information found</response>
    /// <returns>A product information object</returns>
    [HttpGet]
    [Route("")]
    [ProducesResponseType(200, Type = typeof(ProductResponse))]
    [ProducesResponseType(404)]
    public async Task<IActionResult> Get()
    {
        var product = await _mediator.Send(new GetProductQuery());
        var deviceInformation = await _mediator.Send(new GetDeviceInformationQuery());
        if (product == null || deviceInformation == null)
        {
            return NotFound();
        }

        var response = _productMapperService.CombineToProductResponse(product, deviceInformation);

        return Ok(response);
    }
}
