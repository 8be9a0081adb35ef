/*
 * Defines the JSON shape of one product entry: a nullable basis flag, a display name, and two
 * non-nullable enumerations for the installer technology and the product type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class ProductResponse : IResponse
    {
        [JsonPropertyName("basis")]
        public bool? Basis { get; init; }

        [JsonPropertyName("displayName")]
        public string DisplayName { get; init; }

        [JsonPropertyName("installerTechnology")]
        public InstallerTechnology InstallerTechnology { get; init; }

        /// <summary>
        /// Uses the Product enumeration, but its JSON name is type.
        /// </summary>
        [JsonPropertyName("type")]
        public Product Type { get; init; }
    }
}
