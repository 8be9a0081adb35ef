/*
 * Immutable record of network and time-server state; each nullable flag keeps null distinct from
 * false.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record NetworkModel : IModel
{
    public bool? AirplaneMode
    {
        get;
        init;
    }

    public bool? Online
    {
        get;
        init;
    }

    public bool? TimeServerAvailable
    {
        get;
        init;
    }
}
