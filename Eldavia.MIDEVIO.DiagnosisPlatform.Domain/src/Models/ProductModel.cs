/*
 * Immutable record of the product type, its installation technology and a nullable basis-setup
 * flag; both enum properties hold their zero value when left unset.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record ProductModel : IModel
{
    public InstallationTechnology InstallationTechnology
    {
        get;
        init;
    }

    public bool? IsBasisSetup
    {
        get;
        init;
    }

    public ProductType Type
    {
        get;
        init;
    }
}
