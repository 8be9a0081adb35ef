/*
 * Receives the server's XML answer, whose root element is "result" and whose child elements map
 * onto these properties. Code decides whether the service stores, removes or keeps the local
 * license, StartKey is the key offered for storing, and SystemNumber is the only value the
 * system-number query reads.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Objects;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Objects;

[ExcludeFromCodeCoverage]
[Serializable]
[XmlRoot("result")]
public class ZbusResponseDto : IZbusResponse
{
    [XmlElement("code")]
    public ZbusCode Code { get; set; }

    [XmlElement("hardwareID")]
    public string? HardwareID { get; set; }

    [XmlElement("message")]
    public string? Message { get; set; }

    [XmlElement("startkey")]
    public string? StartKey { get; set; }

    [XmlElement("systemNumber")]
    public string? SystemNumber { get; set; }
}
