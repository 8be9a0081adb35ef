/*
 * Immutable record of the operating system's type, display string, version and hotfixes.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record OperatingSystemModel : IModel
{
    public string DisplayVersion
    {
        get;
        init;
    }

    public OperatingSystemType Type
    {
        get;
        init;
    }

    public VersionModel Version
    {
        get;
        init;
    }

    /// <summary>
    /// Defaults to an empty array, so enumerating it on a record built without hotfixes yields no
    /// items.
    /// </summary>
    public IEnumerable<string> WindowsHotfixes
    {
        get;
        init;
    } = Array.Empty<string>();
}
