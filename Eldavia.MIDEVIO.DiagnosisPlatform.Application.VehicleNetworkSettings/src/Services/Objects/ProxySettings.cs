/*
 * XML-serializable proxy settings used under both LAN and WiFi. User and Password are the values
 * the settings service may pass through its encryption function before writing and after reading.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;

[Serializable]
[ExcludeFromCodeCoverage]
public class ProxySettings
{
    [XmlElement(ElementName = "fullyQualifiedHostName")] public string FullyQualifiedHostName { get; set; } = default!;

    [XmlElement(ElementName = "password")] public string Password { get; set; } = default!;

    [XmlElement(ElementName = "port")] public int? Port { get; set; }

    [XmlElement(ElementName = "user")] public string User { get; set; } = default!;
}
