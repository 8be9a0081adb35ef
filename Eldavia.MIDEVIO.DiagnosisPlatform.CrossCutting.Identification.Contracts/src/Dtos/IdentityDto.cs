/*
 * Describes one caller by required id and name, with permissions naming optional controller,
 * action and version.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;

public record IdentityDto
{
	public required Guid Id {get; init;}

	/// <summary>
	/// null! only silences the nullable warning, so Name stays null unless set.
	/// </summary>
	public string Name {get; init;} = null!;

	public List<PermissionDto> Permissions {get; init;} = [];
}

public record PermissionDto
{
	public string? Controller {get; init;}

	public string? Action {get; init;}

	public string? Version {get; init;}
}
