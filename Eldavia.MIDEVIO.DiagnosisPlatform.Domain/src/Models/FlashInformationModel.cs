/*
 * Immutable record of two flash limits; either may be null when no value was set.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record FlashInformationModel : IModel
{
    public int? SdLimit
    {
        get;
        init;
    }

    public int? XdLimit
    {
        get;
        init;
    }
}
