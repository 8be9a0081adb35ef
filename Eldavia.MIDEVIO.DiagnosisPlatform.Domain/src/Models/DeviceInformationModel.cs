/*
 * Immutable record of a device's identity, locale and platform; properties are set only in an
 * object initializer, and equality compares every property value.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

[ExcludeFromCodeCoverage]
public record DeviceInformationModel : IModel
{
    public string Country
    {
        get;
        init;
    }

    /// <summary>
    /// Defaults to "EN" when an initializer leaves it unset; the other string properties stay null
    /// unless given.
    /// </summary>
    public string Language
    {
        get;
        init;
    } = "EN";

    public string HardwareId
    {
        get;
        init;
    }

    public string HardwareIdOld
    {
        get;
        init;
    }

    public string SerialNumber
    {
        get;
        init;
    }

    public string SystemNumber
    {
        get;
        init;
    }

    public string SystemName
    {
        get;
        init;
    }

    public Platform Platform
    {
        get;
        init;
    }
}
