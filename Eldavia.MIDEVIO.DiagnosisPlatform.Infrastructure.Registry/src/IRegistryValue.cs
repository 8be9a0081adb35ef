/*
 * Contract for a registry value reference: the key path, the value name and an adjustable value
 * kind.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal interface IRegistryValue
{
		IRegistryPath Path { get; }
		string Value { get; }
    RegistryValueKind ValueKind { get; set; }
		string ToString();
}
