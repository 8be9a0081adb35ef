/*
 * Parses 'path:valueName' into a registry path and a value name, with the value kind defaulting to
 * Unknown.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal class RegistryValue : IRegistryValue
{
	private readonly char seperator = ':';

	public RegistryValue(IRegistryPathFactory registryPathFactory
										, string registryValue
										, RegistryValueKind valueKind = RegistryValueKind.Unknown)
	{
		ValueKind = valueKind;
		List<string> tokens = registryValue.Split(seperator).ToList();
		// Exactly one ':' is required: 'HKLM\Software\Foo:Version' gives path 'HKLM\Software\Foo'
		// and value 'Version', and anything else throws.
		if (tokens.Count == 2)
		{
			Value = tokens.LastOrDefault()!;
			Path = registryPathFactory.Create(tokens.FirstOrDefault()!)!;
			return;
		}
		throw new ArgumentException($"The value of {nameof(registryValue)} '{registryValue}' is invalid.", nameof(registryValue));
	}

	public IRegistryPath Path { get; }
	public string Value { get; }
	public RegistryValueKind ValueKind { get; set; }
	public override string ToString()
	{
		// Rejoins the parts, with the path's hive in its full name.
		return $"{Path}{seperator}{Value}";
	}
}
