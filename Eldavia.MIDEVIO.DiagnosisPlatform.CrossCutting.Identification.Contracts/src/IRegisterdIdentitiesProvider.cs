/*
 * Maps key strings to caller ids in an immutable FrozenDictionary.
 */
using System.Collections.Frozen;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;

public interface IRegisterdIdentitiesProvider
{
	FrozenDictionary<string, Guid> Identities {get;}
}
