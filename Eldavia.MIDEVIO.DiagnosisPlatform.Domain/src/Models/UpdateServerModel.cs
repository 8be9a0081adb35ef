/*
 * Holds the update server address and mode as an immutable record whose properties may both be
 * null. A with expression builds changed copies through the protected copy constructor.
 */
using System.Diagnostics.CodeAnalysis;

using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

/// <summary>
/// The workshop update server settings representation.
/// </summary>
[ExcludeFromCodeCoverage]
public record UpdateServerModel : IModel
{
    /// <summary>
    /// The update server address, which can be a URI or IP address.
    /// </summary>
    public string? Address { get; init; }

    /// <summary>
    /// Update server mode.
    /// </summary>
    public UpdateServerMode? Mode { get; init; }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public UpdateServerModel()
    {
    }

    /// <summary>
    /// A copy constructor for "non-destructive mutation": https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/builtin-types/record#combining-records.
    /// </summary>
    /// <param name="original">The copy of.</param>
    protected UpdateServerModel(UpdateServerModel original)
    {
        // A property added to this record must also be copied here. If it isn't, it comes back
        // null in every with copy.
        Address = original.Address;
        Mode = original.Mode;
    }
}
