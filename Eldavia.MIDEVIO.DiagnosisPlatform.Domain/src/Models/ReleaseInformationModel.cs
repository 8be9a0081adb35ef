/*
 * Holds the installed release, its update flags and the installed and installable add-on numbers
 * as an immutable record. Changed copies come only from with expressions, which call the protected
 * copy constructor. Both add-on collections start as empty arrays. Equality compares them by
 * reference, not by content.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The workshop release and updates information representation.
/// </summary>
[ExcludeFromCodeCoverage]
public record ReleaseInformationModel : IModel
{
    /// <summary>
    /// The date of installation.
    /// </summary>
    public DateTime? InstallationDate { get; init; }

    /// <summary>
    /// The last date of addon synchronization.
    /// </summary>
    public DateTime? AddonSynchronizationDate { get; init; }

    /// <summary>
    /// Version of the installed workshop release.
    /// </summary>
    public string? ReleaseVersion { get; init; }

    /// <summary>
    /// Is the update of the workshop release allowed, or not.
    /// </summary>
    public bool? UpdateAllowed { get; init; }

    /// <summary>
    /// Does the workshop release need to be updated, or not.
    /// </summary>
    public bool? UpdateMandatory { get; init; }

    /// <summary>
    /// Addons that are already installed onto the workshop.
    /// </summary>
    public IReadOnlyCollection<int> InstalledAddOns { get; init; } = Array.Empty<int>();

    /// <summary>
    /// Addons that are different from the installed ones and therefore might have to be installed.
    /// </summary>
    public IReadOnlyCollection<int> InstallableAddOns { get; init; } = Array.Empty<int>();

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ReleaseInformationModel()
    {
    }

    /// <summary>
    /// A copy constructor for "non-destructive mutation": https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/record#combining-records.
    /// </summary>
    /// <param name="original">The copy of.</param>
    protected ReleaseInformationModel(ReleaseInformationModel original)
    {
        // Every property is assigned by hand because this constructor replaces the generated one.
        // A property missing here is lost in copies: if UpdateMandatory were dropped, a with
        // result would read null even when the original held true.
        InstallationDate = original.InstallationDate;
        AddonSynchronizationDate = original.AddonSynchronizationDate;
        ReleaseVersion = original.ReleaseVersion;
        UpdateAllowed = original.UpdateAllowed;
        UpdateMandatory = original.UpdateMandatory;
        // Both add-on collections are shared with the copy, not cloned.
        InstalledAddOns = original.InstalledAddOns;
        InstallableAddOns = original.InstallableAddOns;
    }
}
