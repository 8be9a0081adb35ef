using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers
{
    /// <summary>
    /// Provider of the product information.
    /// </summary>
    public interface IProductProvider : IProvider<ProductModel>
    {
    }
}
