/*
 * Returns the documentation sample for image information: a recovery version and a main image
 * version.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class ImageInformationResponseExample : IExamplesProvider<ImageInformationResponse>
    {
        public ImageInformationResponse GetExamples()
        {
            // Both versions are plain strings, not parsed values, and here they differ only in the
            // final suffix.
            return new ImageInformationResponse
            {
                RecoveryVersion = "V5.00M13-1",
                Version = "V5.00M13-3"
            };
        }
    }
}
