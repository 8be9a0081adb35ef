/*
 * Immutable record of proxy address, port and credentials; the port is nullable, and the strings
 * stay null unless set in an initializer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record ProxyModel : IModel
{
    public string Address
    {
        get;
        init;
    }

    public string Password
    {
        get;
        init;
    }

    public int? Port
    {
        get;
        init;
    }

    public string Username
    {
        get;
        init;
    }
}
