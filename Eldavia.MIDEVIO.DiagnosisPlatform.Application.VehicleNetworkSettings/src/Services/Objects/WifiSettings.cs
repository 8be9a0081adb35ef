/*
 * XML-serializable WiFi settings with authentication and encryption names, SSID, password, and the
 * same optional interface and proxy sections as the LAN settings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;

[Serializable]
[ExcludeFromCodeCoverage]
public class WifiSettings
{
    [XmlElement(ElementName = "authentication")] public string Authentication { get; set; } = default!;

    [XmlElement(ElementName = "encryption")] public string Encryption { get; set; } = default!;

    [XmlElement(ElementName = "interfaceSettings")] public InterfaceSettings? InterfaceSettings { get; set; }

    /// <summary>
    /// The settings service transforms Password together with Ssid, and only when Ssid is
    /// non-empty; a password with an empty Ssid is stored as given.
    /// </summary>
    [XmlElement(ElementName = "password")] public string Password { get; set; } = default!;

    [XmlElement(ElementName = "proxySettings")] public ProxySettings? ProxySettings { get; set; }

    [XmlElement(ElementName = "rdsFullyQualifiedHostName")] public string RdsFullyQualifiedHostName { get; set; } = default!;

    [XmlElement(ElementName = "ssid")] public string Ssid { get; set; } = default!;
}
