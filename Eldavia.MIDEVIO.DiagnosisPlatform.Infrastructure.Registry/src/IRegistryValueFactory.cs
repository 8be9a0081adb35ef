/*
 * Contract for parsing a value reference string, optionally with an explicit value kind, into an
 * IRegistryValue.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal interface IRegistryValueFactory
{
		IRegistryValue? Create(string value);
		IRegistryValue? Create(string value, RegistryValueKind valueKind);
}
