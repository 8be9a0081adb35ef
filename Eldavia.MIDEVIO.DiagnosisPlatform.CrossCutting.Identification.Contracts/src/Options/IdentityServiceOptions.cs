/*
 * Carries two file paths as settings, fixed once the record is built.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Options;

public record IdentityServiceOptions
{
	public string IdentitiesProviderFilePath {get; init;}

	public string RegistedIdentitiesTableFilePath {get; init;}
}
