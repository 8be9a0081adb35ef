/*
 * Root of the XML settings document, element networkSettings, holding optional LAN and WiFi
 * sections; the settings service reads and writes this object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;

[Serializable]
[XmlRoot("networkSettings")]
[ExcludeFromCodeCoverage]
public class NetworkSettings
{
    [XmlElement(ElementName = "lanSettings")] public LanSettings? LanSettings { get; set; }

    [XmlElement(ElementName = "wifiSettings")] public WifiSettings? WifiSettings { get; set; }
}
