/*
 * Creates a RegistryPath, so invalid paths surface as ArgumentException.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal class RegistryPathFactory:IRegistryPathFactory
{
	public IRegistryPath Create(string path)
	{
		return new RegistryPath(path);
	}

}
