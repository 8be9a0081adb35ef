/*
 * Contract for merging a product model and its device information into one product response. Both
 * inputs and the result may be null.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Services;

public interface IProductMapperService
{
    ProductResponse? CombineToProductResponse(ProductModel? productModel,
        DeviceInformationModel? deviceInformationModel);
}
