/*
 * Exposes the known callers as a read-only collection of identity records.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;

public interface IIdentitiesProvider
{
	IReadOnlyCollection<IdentityDto> Identities{get;}
}
