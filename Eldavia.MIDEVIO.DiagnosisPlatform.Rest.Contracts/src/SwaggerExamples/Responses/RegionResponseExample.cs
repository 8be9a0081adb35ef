/*
 * Returns the documentation sample for a single region: a country string separated by spaces, an
 * id, a port, a URL and a nested server check.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class RegionResponseExample : IExamplesProvider<RegionResponse>
    {
        public RegionResponse GetExamples()
        {
            // These values match the region nested in the address sample, so both documentation
            // examples describe the same region.
            return new RegionResponse
            {
                Countries = "DE EN FR",
                Id = 1,
                Port = 80,
                ServerCheck = new ServerCheckResponse
                {
                    Type = Enumerations.ServerCheck.HttpCode,
                    Url = "http://test2.com/eu"
                },
                Url = "http://test1.com"
            };
        }
    }
}
