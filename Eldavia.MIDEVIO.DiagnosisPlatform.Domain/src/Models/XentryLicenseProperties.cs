namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The Xentry license properties class.
/// </summary>
public record XentryLicenseProperties
{
    /// <summary>
    /// Gets the Application Identifier.
    /// </summary>
    /// <value>
    /// The identifier of the application.
    /// </value>
    public int? AppId { get; init; }
    /// <summary>
    /// Gets the Authorization String.
    /// </summary>
    /// <value>
    /// The authorization string.
    /// </value>
    public string AuthorizationString { get; init; }
    /// <summary>
    /// Gets the creation date.
    /// </summary>
    /// <value>
    /// The creation date.
    /// </value>
    public DateTime? CreationDate { get; init; }
    /// <summary>
    /// Gets the expiration date.
    /// </summary>
    /// <value>
    /// The expiration date.
    /// </value>
    public DateTime? ExpirationDate { get; init; }
    /// <summary>
    /// Gets the Freeze date.
    /// </summary>
    /// <value>
    /// The freeze date.
    /// </value>
    public DateTime? FreezeDate { get; init; }
    /// <summary>
    /// Gets the Hardware Identifier of xentry license.
    /// </summary>
    /// <value>
    /// The hardware identifier.
    /// </value>
    public string HardwareId { get; init; }
    /// <summary>
    /// Gets the Number of xentry license.
    /// </summary>
    /// <value>
    /// The number.
    /// </value>
    public int? Number { get; init; }
    /// <summary>
    /// Gets the Parameters of xentry license.
    /// </summary>
    /// <value>
    /// The parameters.
    /// </value>
    public string Parameters { get; init; }
    /// <summary>
    /// Gets the Publication Version of xentry license.
    /// </summary>
    /// <value>
    /// The publication version.
    /// </value>
    public int? PublicationVersion { get; init; }
    /// <summary>
    /// Gets the start date.
    /// </summary>
    /// <value>
    /// The start date.
    /// </value>
    public DateTime? StartDate { get; init; }
    /// <summary>
    /// Gets a value indicating whether this xentry license [is temporary].
    /// </summary>
    /// <value>
    ///   <c>true</c> if temporary; otherwise, <c>false</c>.
    /// </value>
    public bool? Temporary { get; init; }
    /// <summary>
    /// Gets the value (Licensed Dealers).
    /// </summary>
    /// <value>
    /// The value.
    /// </value>
    public string Value { get; init; }
}
