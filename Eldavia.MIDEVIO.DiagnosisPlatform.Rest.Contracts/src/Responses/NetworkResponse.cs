/*
 * Defines the JSON shape of network state as three nullable flags: airplane mode, online and time
 * server availability.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class NetworkResponse : IResponse
    {
        /// <summary>
        /// Nullable, so each flag can stay null instead of defaulting to false.
        /// </summary>
        [JsonPropertyName("airplaneMode")]
        public bool? AirplaneMode { get; init; }

        [JsonPropertyName("online")]
        public bool? Online { get; init; }

        [JsonPropertyName("timeServerAvailable")]
        public bool? TimeServerAvailable { get; init; }
    }
}
