/*
 * Returns the documentation sample for a server check: a check type from the ServerCheck
 * enumeration and a URL.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class ServerCheckResponseExample : IExamplesProvider<ServerCheckResponse>
    {
        public ServerCheckResponse GetExamples()
        {
            // The same type and URL appear in the region, address and app server configuration
            // samples.
            return new ServerCheckResponse
            {
                Type = Enumerations.ServerCheck.HttpCode,
                Url = "http://test2.com/eu"
            };
        }
    }
}
