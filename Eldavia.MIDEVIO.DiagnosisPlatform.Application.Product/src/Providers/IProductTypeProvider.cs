using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider of the product type.
    /// </summary>
    public interface IProductTypeProvider : IProvider<ProductType>
    {
    }
}
