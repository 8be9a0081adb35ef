using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Contracts.V20.Responses;

/// <summary>
/// The combined result of the license update and the inventory PUT request
/// </summary>
[ExcludeFromCodeCoverage]
public class UpdateXentryLicenseResponse : IResponse
{
    [JsonPropertyName("result")]
    public ZbusExitCode? Result { get; init; }
}
