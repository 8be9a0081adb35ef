using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The Xentry license response model class.
/// </summary>
/// <seealso cref="IModel"/>
[ExcludeFromCodeCoverage]
public record XentryLicenseModel : IModel
{
    /// <summary>
    /// Gets start key status.
    /// </summary>
    /// <value>
    /// The status.
    /// </value>
    public StartKeyStatus Status { get; init; }
    /// <summary>
    /// Gets xentry license properties.
    /// </summary>
    /// <value>
    /// The properties.
    /// </value>
    public XentryLicenseProperties Properties { get; init; }
}
