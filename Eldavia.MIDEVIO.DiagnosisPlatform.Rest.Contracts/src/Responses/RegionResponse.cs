/*
 * Defines the JSON shape of one region under an address: an id, a port, a URL, its own server
 * check and its countries.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class RegionResponse : IResponse
    {
        /// <summary>
        /// Countries is a single string, not a collection; the sample separates the codes with
        /// spaces.
        /// </summary>
        [JsonPropertyName("countries")]
        public string Countries { get; init; }

        [JsonPropertyName("id")]
        public int? Id { get; init; }

        [JsonPropertyName("port")]
        public int? Port { get; init; }

        [JsonPropertyName("serverCheck")]
        public ServerCheckResponse ServerCheck { get; init; }

        [JsonPropertyName("url")]
        public string Url { get; init; }
    }
}
