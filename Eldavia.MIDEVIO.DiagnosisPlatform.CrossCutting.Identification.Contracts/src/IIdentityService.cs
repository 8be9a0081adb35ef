/*
 * Holds the current caller, which SetIdentityByApiKey chooses from the given API key.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;

public interface IIdentityService
{
	IdentityDto CurrentIdentity{get;}
	void SetIdentityByApiKey(string apiKey);
}
