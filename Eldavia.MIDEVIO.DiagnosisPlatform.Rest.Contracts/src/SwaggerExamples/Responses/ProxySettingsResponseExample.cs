/*
 * Returns the documentation sample for full proxy settings. It adds auto-detection, local bypass,
 * a configuration URL with its enable flag and a list of bypass patterns to the basic address,
 * port and credentials.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class ProxySettingsResponseExample : IExamplesProvider<ProxySettingsResponse>
    {
        public ProxySettingsResponse GetExamples()
        {
            // The bypass entries are wildcard host patterns, and a List<string> is accepted
            // because the property is typed IReadOnlyCollection<string>.
            return new ProxySettingsResponse
            {
                Address = "proxy3",
                AutoDetect = false,
                BypassLocal = true,
                BypassList = new List<string>
                {
                    "*.i.group.example",
                    "*.oem.example"
                },
                ConfigUrl = "https://config.example/proxy-test1.pac",
                ConfigUrlEnabled = true,
                Enabled = true,
                Password = "<ENCRYPTED_PASSWORD>",
                Port = 8080,
                Username = "Username2"
            };
        }
    }
}
