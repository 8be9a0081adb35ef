using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Converters;

/// <summary>
/// Extension methods to convert a RegistryHive.
/// </summary>
internal static class RegistryHiveConverters
{
	private const string classRootIdentifier = "HKEY_CLASSES_ROOT";
    private const string currentUserIdentifier = "HKEY_CURRENT_USER";
    private const string localMachineIdentifier = "HKEY_LOCAL_MACHINE";
    private const string performanceDataIdentifier = "HKEY_PERFORMANCE_DATA";
    private const string currentConfigIdentifier = "HKEY_CURRENT_CONFIG";
    private const string usersIdentifier = "HKEY_USERS";

	private static readonly Dictionary<string, RegistryHive> _roots = new(StringComparer.OrdinalIgnoreCase)
		{
				{ classRootIdentifier, RegistryHive.ClassesRoot },
				{ currentConfigIdentifier, RegistryHive.CurrentConfig },
				{ currentUserIdentifier, RegistryHive.CurrentUser },
				{ localMachineIdentifier, RegistryHive.LocalMachine },
				{ performanceDataIdentifier, RegistryHive.PerformanceData },
				{ usersIdentifier, RegistryHive.Users },
		};

	private static readonly Dictionary<string, string> _rootSubstitutions = new(StringComparer.OrdinalIgnoreCase)
		{
				{ "HKCR", classRootIdentifier },
				{ "HKCC", currentConfigIdentifier },
				{ "HKCU", currentUserIdentifier },
				{ "HKLM", localMachineIdentifier },
				{ "HKPD", performanceDataIdentifier },
				{ "HKU", usersIdentifier }
		};

    /// <summary>
    ///   Converts the string representation to a <see cref="RegistryHive"/> value.
    /// </summary>
    /// <param name="rootName">The root value as a string.</param>
    /// <returns>A <see cref="RegistryHive"/> value.</returns>
    public static RegistryHive ConvertToRegistryHive(this string rootName)
		{
				//if the given hive isn't common, normalize it first using the known substitutions
				if (_rootSubstitutions.ContainsKey(rootName))
				{
						rootName = _rootSubstitutions[rootName];
				}

				//if we regonize the hive, return it
				if (_roots.TryGetValue(rootName, out RegistryHive hive))
				{
						return hive;
				}

				//not found/not supported
				return RegistryHive.Unknown;
		}

		/// <summary>
		///   Converts the <see cref="RegistryHive"/> value into a Non Abbreviated string.
		/// </summary>
		/// <param name="hive">The <see cref="RegistryHive"/> value to convert.</param>
		/// <returns>A string such as 'HKEY_CURRENT_USER'.</returns>
		public static string? ConvertToRootName(this RegistryHive hive)
		{
				return hive switch
				{
						RegistryHive.ClassesRoot => classRootIdentifier,
            RegistryHive.CurrentConfig => currentConfigIdentifier,
            RegistryHive.CurrentUser => currentUserIdentifier,
            RegistryHive.LocalMachine => localMachineIdentifier,
            RegistryHive.PerformanceData => performanceDataIdentifier,
            RegistryHive.Users => usersIdentifier,
						_ => null
				};
 }
}
