#nullable disable
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BRIVARIA.exceptions;

namespace BRIVARIA
{
    /// <summary>
    /// Access to the native start-key library (HPSK), loaded from the directory given to
    /// <see cref="setPathToHpsk"/>. Its return codes become the exceptions of <see cref="BRIVARIA.exceptions"/>;
    /// while the library can't be loaded every call throws <see cref="LicenseAccessException"/>.
    /// </summary>
    public class Brivaria
    {
        private const String LIBRARY_NAME = "hpsk.dll";
        private const String DATE_FORMAT = "yyyyMMdd";
        private const int BUFFER_SIZE = 1024;
        private const int PARAMETER_COUNT = 8;

        // Return codes of the native library.
        private const int OK = 0;
        private const int INVALID_POSITION = 2;
        private const int INVALID_PARAMETERS = 3;
        private const int INVALID_LICENSE = 4;
        private const int INVALID_ID = 5;
        private const int EXPIRED = 6;
        private const int NOT_ACTIVE = 7;
        private const int INVALID_DATE = 8;
        private const int NOT_FOUND = 9;
        private const int NO_DATE = 10;
        private const int NO_ID_KNOWN = 11;
        private const int VERSION_UNKNOWN = 12;
        private const int NEWER_LICENSE_ALREADY_AVAILABLE = 13;

        private static readonly Object LOCK = new Object();
        private static String pathToHpsk;
        private static Brivaria instance;

        private IntPtr library = IntPtr.Zero;
        private NativeFunctions.LicenseFunction checkLicense;
        private NativeFunctions.TextFunction getHardwareId;
        private NativeFunctions.ApplicationIdFunction getInDiaAppId;
        private NativeFunctions.LicenseTextFunction getLicenseAuthorizationBits;
        private NativeFunctions.LicenseTextFunction getLicenseStartDate;
        private NativeFunctions.ApplicationTextFunction getOldHardwareId;
        private NativeFunctions.ApplicationIdFunction getWiSnetSdAppId;
        private NativeFunctions.ApplicationTextFunction readLicenseString;
        private NativeFunctions.ApplicationTextFunction readOldLicenseString;
        private NativeFunctions.LicenseTextFunction removeFormat;
        private NativeFunctions.RemoveLicenseFunction removeLicense;
        private NativeFunctions.LicenseFunction storeLicense;
        private NativeFunctions.DecodeLicenseFunction decodeLicense;

        private Brivaria()
        {
        }

        /// <summary>
        /// Sets the directory the native start-key library is loaded from.
        /// </summary>
        public static void setPathToHpsk(String path)
        {
            lock (LOCK)
            {
                pathToHpsk = path;
            }
        }

        /// <summary>
        /// The one instance; the library is loaded on its first call.
        /// </summary>
        public static Brivaria GetInstance()
        {
            lock (LOCK)
            {
                return instance ??= new Brivaria();
            }
        }

        /// <summary>
        /// Checks a licence string and returns the library's return code (0 when the licence is valid).
        /// </summary>
        public int CheckLicense(String license)
        {
            RequireLicense(license);
            return Call(() => checkLicense(license));
        }

        public String GetHardwareId()
        {
            return CallForText((text, size) => getHardwareId(text, size), null);
        }

        public int GetInDiaAppId()
        {
            int appId = 0;
            ThrowOnError(Call(() => getInDiaAppId(out appId)), null);
            return appId;
        }

        public String GetLicenseAuthorizationBits(String license)
        {
            RequireLicense(license);
            return CallForText((text, size) => getLicenseAuthorizationBits(license, text, size), license);
        }

        /// <summary>
        /// The start date of a licence as "yyyyMMdd".
        /// </summary>
        public String GetLicenseStartDate(String license)
        {
            RequireLicense(license);
            return CallForText((text, size) => getLicenseStartDate(license, text, size), license);
        }

        public String GetOldHardwareId(int appId)
        {
            return CallForText((text, size) => getOldHardwareId(appId, text, size), null);
        }

        public int GetWiSnetSdAppId()
        {
            int appId = 0;
            ThrowOnError(Call(() => getWiSnetSdAppId(out appId)), null);
            return appId;
        }

        /// <summary>
        /// Reads the stored licence of the application and checks it.
        /// </summary>
        public ILicense ReadLicense(int appId)
        {
            return ValidateLicense(ReadLicenseString(appId));
        }

        public String ReadLicenseString(int appId)
        {
            return CallForText((text, size) => readLicenseString(appId, text, size), null);
        }

        /// <summary>
        /// Reads the stored licence of the application without checking it.
        /// </summary>
        public ILicense ReadLicenseWithoutCheck(int appId)
        {
            return DecodeLicense(ReadLicenseString(appId));
        }

        public String ReadOldLicenseString(int appId)
        {
            return CallForText((text, size) => readOldLicenseString(appId, text, size), null);
        }

        public String RemoveFormat(String license)
        {
            RequireLicense(license);
            return CallForText((text, size) => removeFormat(license, text, size), license);
        }

        public void RemoveLicense(ILicense license)
        {
            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }

            ThrowOnError(Call(() => removeLicense(license.getApplicationId(), license.getLicenseString())), license.getLicenseString());
        }

        public void StoreLicense(String license)
        {
            RequireLicense(license);
            ThrowOnError(Call(() => storeLicense(license)), license);
        }

        /// <summary>
        /// Checks a licence string and returns its content; a licence the library rejects throws.
        /// </summary>
        public ILicense ValidateLicense(String license)
        {
            ThrowOnError(CheckLicense(license), license);
            return DecodeLicense(license);
        }

        private static void RequireLicense(String license)
        {
            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }
        }

        private ILicense DecodeLicense(String license)
        {
            RequireLicense(license);

            LicenseData data = new LicenseData();
            ThrowOnError(Call(() => decodeLicense(license, ref data)), null);

            bool[] parameter = new bool[PARAMETER_COUNT];
            for (int i = 0; i < PARAMETER_COUNT; ++i)
            {
                parameter[i] = (data.ParameterBits & (1 << (PARAMETER_COUNT - 1 - i))) != 0;
            }

            return new SimpleLicenseBean(license, data.ApplicationId, data.AuthorizationString,
                ParseDate(data.CreationDate), ParseDate(data.StartDate), ParseDate(data.ExpirationDate),
                data.HardwareId, data.LicenseNumber, parameter, data.NumberOfUsers, data.PublicationVersion);
        }

        private static DateTime ParseDate(String date)
        {
            if (!DateTime.TryParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            {
                throw new LicenseDecodingException($"The licence holds the invalid date '{date}'.");
            }

            return result;
        }

        private String CallForText(Func<StringBuilder, int, int> function, String license)
        {
            StringBuilder text = new StringBuilder(BUFFER_SIZE);
            ThrowOnError(Call(() => function(text, text.Capacity)), license);
            return text.ToString();
        }

        private int Call(Func<int> function)
        {
            lock (LOCK)
            {
                Load();
                return function();
            }
        }

        /// <summary>
        /// Turns a return code of the library into the matching exception. For an expired or not yet
        /// active licence the date is read from the licence, when it is known.
        /// </summary>
        private void ThrowOnError(int returnCode, String license)
        {
            switch (returnCode)
            {
                case OK:
                    return;
                case INVALID_PARAMETERS:
                    throw new ArgumentException($"The start-key library rejected the parameters (return code {returnCode}).");
                case INVALID_POSITION:
                case INVALID_DATE:
                case NO_DATE:
                    throw new LicenseFormatException($"The licence has an invalid format (return code {returnCode}).");
                case INVALID_LICENSE:
                case VERSION_UNKNOWN:
                    throw new LicenseDecodingException($"The licence can not be decoded (return code {returnCode}).");
                case INVALID_ID:
                case NO_ID_KNOWN:
                    throw new InvalidHardwareException($"The hardware id is invalid or unknown (return code {returnCode}).");
                case EXPIRED:
                    throw new LicenseExpiredException(license == null ? default : DecodeLicense(license).getExpirationDate(),
                        $"The licence has expired (return code {returnCode}).");
                case NOT_ACTIVE:
                    throw new LicenseNotActiveException(license == null ? default : DecodeLicense(license).getStartDate(),
                        $"The licence is not active yet (return code {returnCode}).");
                case NOT_FOUND:
                    throw new NoLicenseAvailableException($"No licence is available (return code {returnCode}).");
                case NEWER_LICENSE_ALREADY_AVAILABLE:
                    throw new NewerLicenseAvailableException($"A newer licence is already available (return code {returnCode}).");
                default:
                    throw new LicenseAccessException($"The start-key library returned the unknown code {returnCode}.");
            }
        }

        /// <summary>
        /// Loads the library and its exports, unless loaded; called under <see cref="LOCK"/>.
        /// </summary>
        private void Load()
        {
            if (library != IntPtr.Zero)
            {
                return;
            }

            if (String.IsNullOrEmpty(pathToHpsk) || !Directory.Exists(pathToHpsk))
            {
                throw new LicenseAccessException("The start-key library can not be loaded.",
                    new PathNotExistsException($"The directory '{pathToHpsk}' of the start-key library does not exist."));
            }

            String libraryPath = Path.Combine(pathToHpsk, LIBRARY_NAME);
            IntPtr handle;

            try
            {
                handle = NativeMethods.LoadLibrary(libraryPath);

                if (handle == IntPtr.Zero)
                {
                    throw new LicenseAccessException(
                        $"The start-key library '{libraryPath}' can not be loaded (error {Marshal.GetLastWin32Error()}).");
                }

                try
                {
                    checkLicense = GetExport<NativeFunctions.LicenseFunction>(handle, "CheckLicense");
                    getHardwareId = GetExport<NativeFunctions.TextFunction>(handle, "GetHardwareId");
                    getInDiaAppId = GetExport<NativeFunctions.ApplicationIdFunction>(handle, "GetInDiaAppId");
                    getLicenseAuthorizationBits = GetExport<NativeFunctions.LicenseTextFunction>(handle, "GetLicenseAuthorizationBits");
                    getLicenseStartDate = GetExport<NativeFunctions.LicenseTextFunction>(handle, "GetLicenseStartDate");
                    getOldHardwareId = GetExport<NativeFunctions.ApplicationTextFunction>(handle, "GetOldHardwareId");
                    getWiSnetSdAppId = GetExport<NativeFunctions.ApplicationIdFunction>(handle, "GetWiSnetSdAppId");
                    readLicenseString = GetExport<NativeFunctions.ApplicationTextFunction>(handle, "ReadLicenseString");
                    readOldLicenseString = GetExport<NativeFunctions.ApplicationTextFunction>(handle, "ReadOldLicenseString");
                    removeFormat = GetExport<NativeFunctions.LicenseTextFunction>(handle, "RemoveFormat");
                    removeLicense = GetExport<NativeFunctions.RemoveLicenseFunction>(handle, "RemoveLicense");
                    storeLicense = GetExport<NativeFunctions.LicenseFunction>(handle, "StoreLicense");
                    decodeLicense = GetExport<NativeFunctions.DecodeLicenseFunction>(handle, "DecodeLicense");
                }
                catch (LicenseAccessException)
                {
                    NativeMethods.FreeLibrary(handle);
                    throw;
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
            {
                throw new LicenseAccessException($"The start-key library '{libraryPath}' can not be loaded.", e);
            }

            library = handle;
        }

        private static T GetExport<T>(IntPtr handle, String name) where T : Delegate
        {
            IntPtr address = NativeMethods.GetProcAddress(handle, name);

            if (address == IntPtr.Zero)
            {
                throw new LicenseAccessException($"The start-key library has no export '{name}'.");
            }

            return Marshal.GetDelegateForFunctionPointer<T>(address);
        }
    }
}
