/*
 * Defines the JSON shape of device information. Every value is a string except Platform, which is
 * a non-nullable enumeration. Platform therefore always has a value and falls back to the
 * enumeration's zero value when it is not set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class DeviceInformationResponse : IResponse
    {
        [JsonPropertyName("country")]
        public string Country { get; init; }

        [JsonPropertyName("hardwareId")]
        public string HardwareId { get; init; }

        /// <summary>
        /// HardwareIdOld is a separate field next to HardwareId, so one response can carry both
        /// values.
        /// </summary>
        [JsonPropertyName("hardwareIdOld")]
        public string HardwareIdOld { get; init; }

        [JsonPropertyName("language")]
        public string Language { get; init; }

        [JsonPropertyName("platform")]
        public Platform Platform { get; init; }

        [JsonPropertyName("serialNumber")]
        public string SerialNumber { get; init; }

        [JsonPropertyName("systemName")]
        public string SystemName { get; init; }

        [JsonPropertyName("systemNumber")]
        public string SystemNumber { get; init; }
    }
}
