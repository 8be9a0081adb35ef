/*
 * Returns the documentation sample for network state, with all three flags set to true.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class NetworkResponseExample : IExamplesProvider<NetworkResponse>
    {
        public NetworkResponse GetExamples()
        {
            // Airplane mode and online are both true at once, so the sample does not show the two
            // flags as excluding each other.
            return new NetworkResponse
            {
                AirplaneMode = true,
                Online = true,
                TimeServerAvailable = true
            };
        }
    }
}
