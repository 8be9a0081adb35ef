using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Objects;

/// <summary>
/// Represents license.
/// </summary>
[ExcludeFromCodeCoverage]
internal class LicenseDto : ILicense
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LicenseDto"/> class.
    /// </summary>
    /// <param name="license">The wrapped license.</param>
    internal LicenseDto(BRIVARIA.ILicense license)
    {
        LicenseInstance = license;
    }

    /// <summary>
    /// Gets the Id of the application that is allowed to use the license.
    /// </summary>
    public int ApplicationId
    {
        get
        {
            return LicenseInstance.getApplicationId();
        }
    }

    /// <summary>
    /// Gets the content of the authorization string.
    /// </summary>
    public string AuthorizationString
    {
        get
        {
            return LicenseInstance.getAuthorizationString();
        }
    }

    /// <summary>
    /// Gets the date of creation of this license in DateTime format.
    /// </summary>
    public DateTime CreationDate
    {
        get
        {
            return LicenseInstance.getCreationDate();
        }
    }

    /// <summary>
    /// Gets the license expiration date.
    /// </summary>
    public DateTime ExpirationDate
    {
        get
        {
            return LicenseInstance.getExpirationDate();
        }
    }

    /// <summary>
    /// Gets the hardware Id.
    /// </summary>
    public string HardwareId
    {
        get
        {
            return LicenseInstance.getHardwareId();
        }
    }

    /// <summary>
    /// Gets the license number.
    /// </summary>
    public int LicenseNumber
    {
        get
        {
            return LicenseInstance.getLicenseNumber();
        }
    }

    /// <summary>
    /// Gets the license parameters as an 8 element array.
    /// </summary>
    public bool[] LicenseParameter
    {
        get
        {
            return LicenseInstance.getLicenseParameter();
        }
    }

    /// <summary>
    /// Gets the license as string representation of all information.
    /// </summary>
    public string LicenseString
    {
        get
        {
            return LicenseInstance.getLicenseString();
        }
    }

    /// <summary>
    /// Gets the number of users.
    /// </summary>
    public int NumberOfUsers
    {
        get
        {
            return LicenseInstance.getNumberOfUsers();
        }
    }

    /// <summary>
    /// Gets the publication version.
    /// </summary>
    public int PublicationVersion
    {
        get
        {
            return LicenseInstance.getPublicationVersion();
        }
    }

    /// <summary>
    /// Gets the license start date.
    /// </summary>
    public DateTime StartDate
    {
        get
        {
            return LicenseInstance.getStartDate();
        }
    }

    /// <summary>
    /// Gets the <see cref="BRIVARIA.ILicense"/>
    /// </summary>
    internal BRIVARIA.ILicense LicenseInstance { get; }
}
