/*
 * Contract for a parsed registry path: its hive, the remaining key names and their joined subkey.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;

internal interface IRegistryPath
{
		IReadOnlyList<string> Parts { get; }

    RegistryHive RegistryHive { get; }

    string Subkey { get; }
		string ToString();
}
