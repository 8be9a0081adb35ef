/*
 * Returns the documentation sample for the update server setting: an address string and a mode
 * from UpdateServerMode.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class UpdateServerResponseExample : IExamplesProvider<UpdateServerResponse>
    {
        public UpdateServerResponse GetExamples()
        {
            // Address holds a bare IPv4 address rather than a URL, so the sample shows no scheme
            // and no port.
            return new UpdateServerResponse
            {
                Address = "192.168.0.100",
                Mode = UpdateServerMode.RetailDataStorage
            };
        }
    }
}
