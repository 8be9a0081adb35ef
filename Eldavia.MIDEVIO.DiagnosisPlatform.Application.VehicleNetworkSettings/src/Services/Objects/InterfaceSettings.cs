/*
 * XML-serializable addressing settings for one network interface: DNS server, host name, gateway,
 * subnet mask, and the DHCP and automatic DNS switches, each bound to a lowerCamelCase element
 * name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;

[Serializable]
[ExcludeFromCodeCoverage]
public class InterfaceSettings
{
    [XmlElement(ElementName = "dnsIpAddress")] public string DnsIpAddress { get; set; } = default!;

    [XmlElement(ElementName = "fullyQualifiedHostName")] public string FullyQualifiedHostName { get; set; } = default!;

    [XmlElement(ElementName = "gateway")] public string Gateway { get; set; } = default!;

    /// <summary>
    /// Nullable so that an absent element deserializes to null rather than false.
    /// </summary>
    [XmlElement(ElementName = "isAutomaticDnsEnabled")] public bool? IsAutomaticDnsEnabled { get; set; } = default!;

    [XmlElement(ElementName = "isDhcpEnabled")] public bool? IsDhcpEnabled { get; set; } = default!;

    [XmlElement(ElementName = "subnetMask")] public string SubnetMask { get; set; } = default!;
}
