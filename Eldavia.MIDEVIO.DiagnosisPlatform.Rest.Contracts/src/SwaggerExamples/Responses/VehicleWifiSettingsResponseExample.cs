/*
 * Returns the documentation sample for vehicle Wi-Fi settings: SSID, authentication, encryption
 * and password, plus the same interface and proxy blocks that the LAN sample uses.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;
using Swashbuckle.AspNetCore.Filters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.SwaggerExamples.Responses
{
    [ExcludeFromCodeCoverage]
    public class VehicleWifiSettingsResponseExample : IExamplesProvider<VehicleWifiSettingsResponse>
    {
        public VehicleWifiSettingsResponse GetExamples()
        {
            // Every string is empty and both DHCP and automatic DNS are on, so the sample holds no
            // entered values. The proxy port is 0 and its host name is empty, which gives a proxy
            // block with nothing set.
            return new VehicleWifiSettingsResponse
            {
                Authentification = "",
                Encryption = "",
                InterfaceSettings = new VehicleInterfaceSettingsResponse
                {
                    DnsIpAddress = "",
                    FullyQualifiedHostName = "",
                    Gateway = "",
                    IsAutomaticDnsEnabled = true,
                    IsDhcpEnabled = true,
                    SubnetMask = ""
                },
                Password = "",
                ProxySettings = new VehicleProxySettingsResponse
                {
                    FullyQualifiedHostName = "",
                    Password = "",
                    Port = 0,
                    User = ""
                },
                RdsFullyQualifiedHostName = "",
                Ssid = ""
            };
        }
    }
}
