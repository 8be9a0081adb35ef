/*
 * Defines the JSON shape of one app server configuration: an id, a name, a redirect flag, a
 * ServerCheckResponse and the addresses that belong to it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class AppServerConfigurationsResponse : IResponse
    {
        [JsonPropertyName("id")]
        public int? Id { get; init; }

        [JsonPropertyName("name")]
        public string Name { get; init; }

        [JsonPropertyName("redirect")]
        public bool? Redirect { get; init; }

        [JsonPropertyName("serverCheck")]
        public ServerCheckResponse ServerCheck { get; init; }

        /// <summary>
        /// Holds an empty array unless an object initializer replaces it, so an unset list is not
        /// null.
        /// </summary>
        [JsonPropertyName("addresses")]
        public IReadOnlyCollection<AddressResponse> Addresses { get; init; } = Array.Empty<AddressResponse>();
    }
}
