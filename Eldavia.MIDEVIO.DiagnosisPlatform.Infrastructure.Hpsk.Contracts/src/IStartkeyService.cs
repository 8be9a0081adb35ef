using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;

public interface IStartkeyService
{
    /// <summary>
    /// Checks a licence string.
    /// </summary>
    /// <param name="licenseString">
    /// The string that represents the license.
    /// </param>
    /// <returns> A value of <see cref="StartkeyReturnCode"/> 
    /// depending on what went wrong while checking the license.
    /// </returns>
    public StartkeyReturnCode CheckLicense(string licenseString);

    /// <summary>
    /// Gets the hardware id of the current device.
    /// </summary>
    /// <returns> The current hardware id. </returns>
    public string GetHardwareId();

    /// <summary>
    /// Gets the application id of this program
    /// </summary>
    /// <returns>The application id of this program</returns>
    public int GetInDiaAppId();

    /// <summary>
    /// Extracts the authorization string from a given license string
    /// </summary>
    /// <param name="licenseString">The licence string from which to get the authorization string from.</param>
    /// <returns>The authorization string extracted from the given license string.</returns>
    public string GetLicenseAuthorizationBits(string licenseString);

    /// <summary>
    /// Gets the license start date of a license string.
    /// </summary>
    /// <param name="licenseString">The license string from which to read the start date</param>
    /// <returns>The start date of the license.</returns>
    public string GetLicenseStartDate(string licenseString);

    /// <summary>
    /// Gets the old hardware id of the device.
    /// </summary>
    /// <returns>The old hardware id</returns>
    public string GetOldHardwareId(int appId);

    /// <summary>
    /// Gets the application id of WIS-Net SD
    /// </summary>
    /// <returns>The application id of WIS-Net SD</returns>
    public int GetWisnetSdAppId();

    /// <summary>
    /// Reads the currently stored license
    /// </summary>
    /// <param name="appId">The application id of the application to read the license string for</param>
    /// <returns>A <see cref="ILicense" /> object filled with the information of the license
    /// or null if a license could not be read.</returns>
    public ILicense? ReadLicense(int appId);

    /// <summary>
    /// Reads the currently stored license string
    /// </summary>
    /// <param name="appId">The application id of the application to read the license string for</param>
    /// <returns>The currently stored license string.</returns>
    public string ReadLicenseString(int appId);

    /// <summary>
    /// Reads the currently stored license without checking the license
    /// </summary>
    /// <param name="appId">The application id of the application to read the license string for</param>
    /// <returns>A <see cref="ILicense" /> object filled with the information of the license
    /// or null if a license could not be read.</returns>
    public ILicense? ReadLicenseWithoutCheck(int appId);

    /// <summary>
    /// Reads the old license string
    /// </summary>
    /// <param name="appId">The application id of the application to read the license string for</param>
    /// <returns>The currently stored license string.</returns>
    public string ReadOldLicenseString(int appId);

    /// <summary>
    /// Removes the formatting of a license string to turn it
    /// into a format in which it can be written into the registry;
    /// </summary>
    /// <param name="licenseString">
    /// The license string to remove the format from,
    /// </param>
    /// <returns>The formatted license string.</returns>
    public string RemoveFormat(string licenseString);

    /// <summary>
    /// Remove the given license.
    /// </summary>
    /// <param name="license">The licence to remove</param>
    public void RemoveLicense(ILicense license);

    /// <summary>
    /// Stores the given license in the registry.
    /// </summary>
    /// <param name="license">the license to store</param>
    public void StoreLicense(string license);

    /// <summary>
    /// Validates the given license.
    /// </summary>
    /// <param name="license">The license to validate</param>
    /// <returns>An <see cref="ILicense" /> object
    /// with the license information or null if the
    /// license is not valid</returns>
    public ILicense? ValidateLicense(string license);
}
