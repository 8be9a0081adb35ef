/*
 * Returns the documentation sample for vehicle LAN settings: nested interface settings, the
 * RdsFullyQualifiedHostName value and nested proxy settings.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class VehicleLanSettingsResponseExample : IExamplesProvider<VehicleLanSettingsResponse>
    {
        public VehicleLanSettingsResponse GetExamples()
        {
            // DHCP is off, with a static gateway, DNS address and subnet mask, yet
            // IsAutomaticDnsEnabled stays true. The host name fields hold IP addresses. The
            // proxy's user and password are empty strings, not null.
            return new VehicleLanSettingsResponse
            {
                InterfaceSettings = new VehicleInterfaceSettingsResponse
                {
                    DnsIpAddress = "10.1.1.1",
                    FullyQualifiedHostName = "10.1.1.100",
                    Gateway = "10.1.1.1",
                    IsAutomaticDnsEnabled = true,
                    IsDhcpEnabled = false,
                    SubnetMask = "255.255.255.0"
                },
                RdsFullyQualifiedHostName = "10.1.1.50",
                ProxySettings = new VehicleProxySettingsResponse
                {
                    FullyQualifiedHostName = "10.1.1.200",
                    Password = "",
                    Port = 8080,
                    User = ""
                }
            };
        }
    }
}
