using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

/// <summary>
/// The server check of the active xentry client
/// </summary>
[ExcludeFromCodeCoverage]
public class ServerCheckResponse : IResponse
{
    [JsonPropertyName("type")]
    public ServerCheck Type { get; init; }

    [JsonPropertyName("url")]
    public string? Url { get; init; }
}
