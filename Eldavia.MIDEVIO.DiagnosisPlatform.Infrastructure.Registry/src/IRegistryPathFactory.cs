/*
 * Contract for building an IRegistryPath from a path string.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal interface IRegistryPathFactory
{
	IRegistryPath? Create(string path);
}
