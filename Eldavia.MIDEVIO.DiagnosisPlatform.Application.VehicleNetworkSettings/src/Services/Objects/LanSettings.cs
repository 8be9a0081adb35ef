/*
 * XML-serializable LAN part of the network settings. It has optional interface and proxy sections,
 * which stay null when their elements are absent, plus an RDS host name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;

[Serializable]
[ExcludeFromCodeCoverage]
public class LanSettings
{
    [XmlElement(ElementName = "interfaceSettings")] public InterfaceSettings? InterfaceSettings { get; set; }

    [XmlElement(ElementName = "proxySettings")] public ProxySettings? ProxySettings { get; set; }

    [XmlElement(ElementName = "rdsFullyQualifiedHostName")] public string RdsFullyQualifiedHostName { get; set; } = default!;
}
