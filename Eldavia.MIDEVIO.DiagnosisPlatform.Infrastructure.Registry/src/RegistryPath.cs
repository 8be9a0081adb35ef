/*
 * Parses a registry path string into a hive and its key names. It accepts '/' or '\' as separators
 * and rejects unknown hives and empty names.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Converters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal class RegistryPath : IRegistryPath
{
	private readonly char alternativeSeperator = '/';
	private readonly char seperator = '\\';

	public RegistryPath(string? path)
	{
		// A null path is treated as empty, which then fails as an unknown hive.
		path ??= string.Empty;
		var cleanedPath = path.Replace(alternativeSeperator, seperator);

		Subkey = string.Empty;
		RegistryHive = RegistryHive.Unknown;
		Parts = [.. cleanedPath.Split(seperator)];

		if (Parts.Count > 0)
		{
			// Example: 'HKLM/Software/Foo' splits into HKLM, Software and Foo; HKLM maps to
			// LocalMachine, leaving Subkey 'Software\Foo'.
			RegistryHive = Parts[0].ConvertToRegistryHive();
			Parts = [.. Parts.Skip(1)];
			Subkey = string.Join(seperator, Parts);
		}

		if (RegistryHive is RegistryHive.Unknown)
		{
			throw new ArgumentException($"The value of {nameof(path)} '{path}' is invalid. Unknown hive.", nameof(path));
		}

		// A trailing or doubled separator, as in 'HKCU\Software\', leaves an empty part and is
		// rejected.
		if (Parts.Any(string.IsNullOrWhiteSpace))
		{
			throw new ArgumentException($"The value of {nameof(path)} '{path}' is invalid. Empty part or tailing seperator found.", nameof(path));
		}
	}

	public IReadOnlyList<string> Parts { get; }
	public RegistryHive RegistryHive { get; }
	public string Subkey { get; }

	public override string ToString()
	{
		// A hive with no parts prints alone, such as 'HKEY_CURRENT_USER'; abbreviated hives come
		// back in full form.
		return $"{RegistryHive.ConvertToRootName()}{(Parts.Count > 0 ? seperator : string.Empty)}{(Parts.Count > 0 ? Subkey : string.Empty)}";

	}
}
