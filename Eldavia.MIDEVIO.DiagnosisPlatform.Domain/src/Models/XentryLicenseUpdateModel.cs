using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The Xentry license update response model class.
/// </summary>
/// <seealso cref="IModel"/>
[ExcludeFromCodeCoverage]
public record XentryLicenseUpdateModel : IModel
{
    /// <summary>
    /// Gets or sets the Xentry License Update Response Code.
    /// </summary>
    /// <value>
    /// The Xentry License Update Response Code.
    /// </value>
    public XentryLicenseUpdateResponseCode XentryLicenseUpdateResponseCode { get; set; }
}
