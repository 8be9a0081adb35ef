/*
 * Adapts the BRIVARIA licensing library to the IStartkeyService contract. Every method reaches the
 * library through one lazily created Brivaria instance, so the native library path from
 * StartkeyServiceOptions is set, and the instance fetched, only on the first call rather than when
 * the singleton is built. Each method forwards its arguments unchanged and turns selected library
 * exceptions into the matching Contracts.Exceptions types, keeping the original as inner
 * exception. Other exceptions pass through untouched. License objects from the library are wrapped
 * in LicenseDto, and RemoveLicense unwraps them again.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Objects;
using Microsoft.Extensions.Options;
using BRIVARIA;
using BRIVARIA.exceptions;
using ILicense = Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.ILicense;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk;

/// <summary>
/// Implementation of the <see cref="IStartkeyService" />
/// </summary>
/// <seealso cref="IStartkeyService" />
internal class StartkeyService : IStartkeyService
{
    /// <summary>
    /// Shared by all methods; with the default Lazy mode the factory runs at most once even under
    /// concurrent first calls, and an exception thrown by the factory is cached and rethrown on
    /// later accesses.
    /// </summary>
    private readonly Lazy<Brivaria> _brivariaInstance;

    /// <summary>
    /// Initializes a new instance of the <see cref="StartkeyService" /> class.
    /// </summary>
    /// <param name="serviceConfiguration">The service configuration.</param>
    public StartkeyService(IOptions<StartkeyServiceOptions> serviceConfiguration)
    {
        // Since its only the infrastructure layer which is using the Brivaria service we are not going to register it directly.
        _brivariaInstance = new Lazy<Brivaria>(() =>
        {
            // Must run before GetInstance, because the library needs to know where its native
            // files are before it creates the instance; the options value is read here at first
            // use, not in the constructor.
            Brivaria.setPathToHpsk(serviceConfiguration.Value.PathToNativeLibraryDirectory);
            return Brivaria.GetInstance();
        });
    }

    /// <inheritdoc />
    public StartkeyReturnCode CheckLicense(string licenseString)
    {
        try
        {
            // The library's integer result is cast straight to StartkeyReturnCode, so a code with
            // no matching enum member still comes through as an unnamed enum value.
            return (StartkeyReturnCode)_brivariaInstance.Value.CheckLicense(licenseString);
        }
        catch (LicenseAccessException ex)
        {
            // The unqualified LicenseAccessException in the catch resolves to the
            // BRIVARIA.exceptions type, because Contracts.Exceptions is not imported.
            throw new Contracts.Exceptions.LicenseAccessException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public string GetHardwareId()
    {
        try
        {
            // Access and hardware failures are reported as two separate contract exceptions, so
            // callers can tell an unreachable library from rejected hardware.
            return _brivariaInstance.Value.GetHardwareId();
        }
        catch (BRIVARIA.exceptions.LicenseAccessException e)
        {
            throw new Contracts.Exceptions.LicenseAccessException("License DLL can not be accessed.", e);
        }
        catch (InvalidHardwareException e)
        {
            throw new Contracts.Exceptions.InvalidHardwareException("The hardware is invalid.", e);
        }
    }

    /// <inheritdoc />
    public int GetInDiaAppId()
    {
        try
        {
            // Uses the same two-way exception mapping as GetHardwareId.
            return _brivariaInstance.Value.GetInDiaAppId();
        }
        catch (BRIVARIA.exceptions.LicenseAccessException e)
        {
            throw new Contracts.Exceptions.LicenseAccessException("License DLL can not be accessed.", e);
        }
        catch (InvalidHardwareException e)
        {
            throw new Contracts.Exceptions.InvalidHardwareException("The hardware is invalid.", e);
        }
    }

    /// <inheritdoc />
    public string GetLicenseAuthorizationBits(string licenseString)
    {
        try
        {
            // An ArgumentException and a library InvalidLicenseException both become one contract
            // InvalidLicenseException, so callers cannot tell a malformed argument from a rejected
            // license.
            return _brivariaInstance.Value.GetLicenseAuthorizationBits(licenseString);
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public string GetLicenseStartDate(string licenseString)
    {
        try
        {
            // The start date is returned as the library's string, not parsed into a DateTime.
            return _brivariaInstance.Value.GetLicenseStartDate(licenseString);
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public string GetOldHardwareId(int appId)
    {
        try
        {
            // The appId is passed to the library as given, with no range check here.
            return _brivariaInstance.Value.GetOldHardwareId(appId);
        }
        catch (BRIVARIA.exceptions.LicenseAccessException e)
        {
            throw new Contracts.Exceptions.LicenseAccessException("License DLL can not be accessed.", e);
        }
        catch (InvalidHardwareException e)
        {
            throw new Contracts.Exceptions.InvalidHardwareException("The hardware is invalid.", e);
        }
    }

    /// <inheritdoc />
    public int GetWisnetSdAppId()
    {
        try
        {
            // The contract name GetWisnetSdAppId maps onto the library's GetWiSnetSdAppId.
            return _brivariaInstance.Value.GetWiSnetSdAppId();
        }
        catch (BRIVARIA.exceptions.LicenseAccessException e)
        {
            throw new Contracts.Exceptions.LicenseAccessException("License DLL can not be accessed.", e);
        }
        catch (InvalidHardwareException e)
        {
            throw new Contracts.Exceptions.InvalidHardwareException("The hardware is invalid.", e);
        }
    }

    /// <inheritdoc />
    public ILicense ReadLicense(int appId)
    {
        try
        {
            // Wraps the library license so callers see only the contract ILicense; the same
            // LicenseDto is needed later by RemoveLicense.
            return new LicenseDto(_brivariaInstance.Value.ReadLicense(appId));
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public string ReadLicenseString(int appId)
    {
        try
        {
            // Catches the widest set in this class: hardware and format failures are also reported
            // as an invalid license here.
            return _brivariaInstance.Value.ReadLicenseString(appId);
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidHardwareException or LicenseFormatException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public ILicense ReadLicenseWithoutCheck(int appId)
    {
        try
        {
            // Same mapping as ReadLicense; only the library method called differs.
            return new LicenseDto(_brivariaInstance.Value.ReadLicenseWithoutCheck(appId));
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public string ReadOldLicenseString(int appId)
    {
        try
        {
            // Only InvalidLicenseException is translated; every other library exception reaches
            // the caller unchanged.
            return _brivariaInstance.Value.ReadOldLicenseString(appId);
        }
        catch (InvalidLicenseException e)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", e);
        }
    }

    /// <inheritdoc />
    public string RemoveFormat(string licenseString)
    {
        try
        {
            // Only the library's access exception is translated, and it becomes a contract
            // LicenseAccessException.
            return _brivariaInstance.Value.RemoveFormat(licenseString);
        }
        catch (Exception ex) when (ex is BRIVARIA.exceptions.LicenseAccessException)
        {
            throw new Contracts.Exceptions.LicenseAccessException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public void RemoveLicense(ILicense license)
    {
        try
        {
            // The library license is recovered from LicenseDto; any ILicense that is not a
            // LicenseDto reaches the library as null.
            _brivariaInstance.Value.RemoveLicense((license as LicenseDto)?.LicenseInstance);
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public void StoreLicense(string license)
    {
        try
        {
            // The raw license string is handed over as is; any formatting is left to the library.
            _brivariaInstance.Value.StoreLicense(license);
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }

    /// <inheritdoc />
    public ILicense ValidateLicense(string license)
    {
        try
        {
            // The validated library license is wrapped like a read one, so the result can also be
            // passed to RemoveLicense.
            return new LicenseDto(_brivariaInstance.Value.ValidateLicense(license));
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidLicenseException)
        {
            throw new Contracts.Exceptions.InvalidLicenseException("The license is invalid.", ex);
        }
    }
}
