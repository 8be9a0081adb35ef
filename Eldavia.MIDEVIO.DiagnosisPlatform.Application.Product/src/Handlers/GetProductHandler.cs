/*
 * Answers a GetProductQuery through MediatR by returning the ProductModel built by the injected
 * product provider; neither the query's contents nor the cancellation token are read.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Queries;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using MediatR;
using System.Runtime.Versioning;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Product.Handlers
{
    /// <summary>
    /// Handler for <see cref="GetProductQuery"/>.
    /// </summary>
    public class GetProductHandler : IRequestHandler<GetProductQuery, ProductModel>
    {
        private readonly IProductProvider _productProvider;

        public GetProductHandler(IProductProvider productProvider)
        {
            _productProvider = productProvider;
        }

        [SupportedOSPlatform("windows")]
        public async Task<ProductModel> Handle(GetProductQuery request, CancellationToken cancellationToken)
        {
            // Task.FromResult wraps a synchronous provider read, so the whole lookup runs on the
            // calling thread before the await completes.
            return await Task.FromResult(_productProvider.Value);
        }
    }
}
