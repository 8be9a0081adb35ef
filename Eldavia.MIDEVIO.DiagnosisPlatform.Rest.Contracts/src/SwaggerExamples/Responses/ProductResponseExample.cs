/*
 * Returns the documentation sample for one product entry: whether it is a basis product, its
 * display name, and enumeration values for its installer technology and its product type.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class ProductResponseExample : IExamplesProvider<ProductResponse>
    {
        public ProductResponse GetExamples()
        {
            // Every property is set, so the sample shows the full shape of a product entry.
            return new ProductResponse
            {
                Basis = true,
                DisplayName = "XENTRY Diagnosis Pad",
                InstallerTechnology = InstallerTechnology.CustomInstaller,
                Type = Product.XentryDiagnosis
            };
        }
    }
}
