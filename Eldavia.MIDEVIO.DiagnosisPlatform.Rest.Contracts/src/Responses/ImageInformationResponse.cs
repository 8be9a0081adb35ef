/*
 * Defines the JSON shape of image version data as two strings, recoveryVersion and version, with
 * no parsing or validation.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class ImageInformationResponse : IResponse
    {
        [JsonPropertyName("recoveryVersion")]
        public string RecoveryVersion { get; init; }

        [JsonPropertyName("version")]
        public string Version { get; init; }
    }
}
