using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The version model class.
/// </summary>
/// <seealso cref="IModel"/>
[ExcludeFromCodeCoverage]
public record VersionModel : IModel
{
    /// <summary>
    /// Gets build.
    /// </summary>
    public int Build { get; init; }
    /// <summary>
    /// Gets major.
    /// </summary>
    public int Major { get; init; }
    /// <summary>
    /// Gets minor.
    /// </summary>
    public int Minor { get; init; }
    /// <summary>
    /// Gets revision.
    /// </summary>
    public int Revision { get; init; }
}
