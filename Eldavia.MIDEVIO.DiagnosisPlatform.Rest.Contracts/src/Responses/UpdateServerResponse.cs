using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

/// <summary>
/// The info of the xentry volume update server
/// </summary>
[ExcludeFromCodeCoverage]
public class UpdateServerResponse : IResponse
{
    [JsonPropertyName("address")]
    public string? Address { get; init; }

    [JsonPropertyName("mode")]
    public UpdateServerMode Mode { get; init; }
}
