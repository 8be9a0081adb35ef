/*
 * Immutable options record whose two path settings must both be set whenever it is constructed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ImageInformation.Options;

[ExcludeFromCodeCoverage]
public record ImageInformationProviderOptions
{
    /// <summary>
    /// Init-only: assignable only during initialization, so the path cannot change afterwards.
    /// </summary>
    public required string ImageVersionFilepath { get; init; }
    public required string RecoveryImageVersionFilepath { get; init; }
}
