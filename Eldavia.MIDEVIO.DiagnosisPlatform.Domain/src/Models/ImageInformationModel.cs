/*
 * Immutable record pairing an image version with its recovery version, compared by value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record ImageInformationModel : IModel
{
    public string RecoveryVersion
    {
        get;
        init;
    }

    public string Version
    {
        get;
        init;
    }
}
