/*
 * Defines the JSON shape of operating system data: a display version, an enumeration type, a
 * System.Version value and a list of hotfix identifiers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using OperatingSystem = Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations.OperatingSystem;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class OperatingSystemResponse : IResponse
    {
        [JsonPropertyName("displayVersion")]
        public string DisplayVersion { get; init; }

        /// <summary>
        /// OperatingSystem here is the contract's enumeration through the alias, not
        /// System.OperatingSystem.
        /// </summary>
        [JsonPropertyName("type")]
        public OperatingSystem Type { get; init; }

        [JsonPropertyName("version")]
        public Version Version { get; init; }

        /// <summary>
        /// Defaults to an empty array, so a response built without hotfixes lists none.
        /// </summary>
        [JsonPropertyName("windowsHotfixes")]
        public IReadOnlyCollection<string> WindowsHotfixes { get; init; } = Array.Empty<string>();
    }
}
