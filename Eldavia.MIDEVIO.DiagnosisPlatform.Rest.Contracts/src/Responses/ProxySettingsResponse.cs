/*
 * Defines the JSON shape of full proxy settings. It has the same address, port and credential
 * fields as ProxyResponse under the same JSON names, plus auto-detection, local bypass, a
 * configuration URL with its enable flag, and a bypass list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class ProxySettingsResponse : IResponse
    {
        [JsonPropertyName("address")]
        public string Address { get; init; }

        [JsonPropertyName("autoDetect")]
        public bool? AutoDetect { get; init; }

        [JsonPropertyName("bypassLocal")]
        public bool? BypassLocal { get; init; }

        [JsonPropertyName("configUrl")]
        public string ConfigUrl { get; init; }

        [JsonPropertyName("configUrlEnabled")]
        public bool? ConfigUrlEnabled { get; init; }

        [JsonPropertyName("enabled")]
        public bool? Enabled { get; init; }

        [JsonPropertyName("password")]
        public string Password { get; init; }

        [JsonPropertyName("port")]
        public int? Port { get; init; }

        [JsonPropertyName("userName")]
        public string Username { get; init; }

        /// <summary>
        /// Defaults to a new empty list for each instance, where the other contracts use
        /// Array.Empty; either default serializes as an empty list.
        /// </summary>
        [JsonPropertyName("bypassList")]
        public IReadOnlyCollection<string> BypassList { get; init; } = new List<string>();
    }
}
