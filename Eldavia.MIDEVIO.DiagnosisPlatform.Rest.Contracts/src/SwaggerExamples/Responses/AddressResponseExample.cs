/*
 * Supplies the sample payload that Swashbuckle's example filters put into the generated API
 * documentation for responses typed as AddressResponse. GetExamples builds one address that holds
 * a single region, and that region holds a server check, so the sample shows how the three levels
 * nest.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class AddressResponseExample : IExamplesProvider<AddressResponse>
    {
        public AddressResponse GetExamples()
        {
            return new AddressResponse
            {
                Alternative = false,
                Default = true,
                Id = 1,
                Port = 443,
                Regions = new Collection<RegionResponse>
                {
                    new()
                    {
                        // Countries is one string with the codes separated by spaces, not a
                        // collection. The region uses port 80 and a plain http URL, while the
                        // address around it uses 443 and https.
                        Countries = "DE EN FR",
                        Id = 1,
                        Port = 80,
                        ServerCheck = new ServerCheckResponse
                        {
                            Type = Enumerations.ServerCheck.HttpCode,
                            Url = "http://test2.com/eu"
                        },
                        Url = "http://test1.com"
                    }
                },
                Selected = true,
                Url = "https://retailfactory.oem.example"
            };
        }
    }
}
