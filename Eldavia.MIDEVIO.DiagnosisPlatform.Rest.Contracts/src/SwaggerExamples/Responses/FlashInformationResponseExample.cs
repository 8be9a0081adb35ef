/*
 * Returns a fixed documentation sample for the flash information response, with both SdLimit and
 * XdLimit set to 4096.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class FlashInformationResponseExample : IExamplesProvider<FlashInformationResponse>
    {
        public FlashInformationResponse GetExamples()
        {
            // Both limits are given here, although the contract allows either one to be null.
            return new FlashInformationResponse
            {
                SdLimit = 4096,
                XdLimit = 4096
            };
        }
    }
}
