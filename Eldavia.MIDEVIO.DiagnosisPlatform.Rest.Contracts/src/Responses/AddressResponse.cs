/*
 * Defines the JSON shape of one server address: nullable flags for alternative, default and
 * selected, a nullable id and port, a URL string, and the regions under it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class AddressResponse : IResponse
    {
        [JsonPropertyName("alternative")]
        public bool? Alternative { get; init; }

        [JsonPropertyName("default")]
        public bool? Default { get; init; }

        [JsonPropertyName("id")]
        public int? Id { get; init; }

        [JsonPropertyName("port")]
        public int? Port { get; init; }

        [JsonPropertyName("selected")]
        public bool? Selected { get; init; }

        [JsonPropertyName("url")]
        public string Url { get; init; }

        /// <summary>
        /// Regions defaults to an empty array, so a response built without regions serializes an
        /// empty list instead of null.
        /// </summary>
        [JsonPropertyName("regions")]
        public IReadOnlyCollection<RegionResponse> Regions { get; init; } = Array.Empty<RegionResponse>();
    }
}
