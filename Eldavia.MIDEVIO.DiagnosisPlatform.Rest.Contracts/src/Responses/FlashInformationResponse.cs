/*
 * Defines the JSON shape of the flash limits as two nullable integers, sdLimit and xdLimit.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses
{
    [ExcludeFromCodeCoverage]
    public class FlashInformationResponse : IResponse
    {
        /// <summary>
        /// Stays null when it is not set.
        /// </summary>
        [JsonPropertyName("sdLimit")]
        public int? SdLimit { get; init; }

        [JsonPropertyName("xdLimit")]
        public int? XdLimit { get; init; }
    }
}
