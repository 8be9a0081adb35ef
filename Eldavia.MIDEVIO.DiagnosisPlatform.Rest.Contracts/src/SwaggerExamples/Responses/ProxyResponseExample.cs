/*
 * Returns the documentation sample for basic proxy data: the host address, the port and the
 * credentials.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class ProxyResponseExample : IExamplesProvider<ProxyResponse>
    {
        public ProxyResponse GetExamples()
        {
            // The C# property Username is written under the JSON name userName, as set on the
            // contract.
            return new ProxyResponse
            {
                Address = "proxy3",
                Password = "<ENCRYPTED_PASSWORD>",
                Port = 8080,
                Username = "Username2"
            };
        }
    }
}
