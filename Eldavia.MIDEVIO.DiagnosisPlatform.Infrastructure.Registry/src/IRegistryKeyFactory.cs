/*
 * Contract for turning an opened registry wrapper key into the contracts' IRegistryKey, or null.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

using IRegistryKeyWrapper = DotNetWrappers.Microsoft.Win32.IRegistryKey;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal interface IRegistryKeyFactory
{
	IRegistryKey? Create(IRegistryKeyWrapper registryKey);
}
