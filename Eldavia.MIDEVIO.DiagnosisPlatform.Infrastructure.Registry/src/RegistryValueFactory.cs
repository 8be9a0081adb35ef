/*
 * Builds RegistryValue objects that share the injected path factory, which parses the part before
 * the colon; the overload without a kind leaves the kind Unknown.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal class RegistryValueFactory:IRegistryValueFactory
{
	private readonly IRegistryPathFactory _registryPathFactory;

	public RegistryValueFactory(IRegistryPathFactory registryPathFactory)
	{
		_registryPathFactory = registryPathFactory;
	}

	public IRegistryValue Create(string value, RegistryValueKind valueKind)
	{
		return new RegistryValue(_registryPathFactory,value, valueKind);
	}

	public IRegistryValue Create(string value)
	{
		return new RegistryValue(_registryPathFactory,value);
	}
}
