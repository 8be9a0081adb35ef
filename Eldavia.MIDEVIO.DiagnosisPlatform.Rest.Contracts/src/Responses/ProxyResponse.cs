/*
 * Defines the JSON shape of basic proxy data: an address and a port, plus user name and password
 * strings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class ProxyResponse : IResponse
    {
        [JsonPropertyName("address")]
        public string Address { get; init; }

        [JsonPropertyName("password")]
        public string Password { get; init; }

        [JsonPropertyName("port")]
        public int? Port { get; init; }

        /// <summary>
        /// The JSON name is userName with a capital N, which differs from the casing of the
        /// property's own name.
        /// </summary>
        [JsonPropertyName("userName")]
        public string Username { get; init; }
    }
}
