/*
 * Provides the documentation sample for an app server configuration. It is an identified, named
 * entry with the redirect flag set, its own server check and one address. It uses the same
 * IExamplesProvider pattern as the other samples: Swashbuckle calls GetExamples while it builds
 * the OpenAPI document.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class AppServerConfigurationsResponseExample : IExamplesProvider<AppServerConfigurationsResponse>
    {
        public AppServerConfigurationsResponse GetExamples()
        {
            return new AppServerConfigurationsResponse
            {
                Addresses = new Collection<AddressResponse>
                {
                    new()
                    {
                        // This nested address sets Regions to an empty collection, so it appears
                        // without regions. The full nesting of regions is shown in the address
                        // sample instead.
                        Alternative = false,
                        Default = true,
                        Id = 1,
                        Port = 443,
                        Regions = new Collection<RegionResponse>(),
                        Selected = true,
                        Url = "https://retailfactory.oem.example"
                    }
                },
                Id = 1,
                Name = "XENTRY TIPS",
                Redirect = true,
                ServerCheck = new ServerCheckResponse
                {
                    Type = Enumerations.ServerCheck.HttpCode,
                    Url = "http://test2.com/eu"
                }
            };
        }
    }
}
