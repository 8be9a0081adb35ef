namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Enumerations;

/// <summary>
/// ZbusCode is the answer of the ZBUS server, read from the text of the reply's <c>code</c> element.
/// </summary>
public enum ZbusCode
{
	Ok,
	Delete,
	NotExist,
	Expired,
	Locked,
	StartkeyExists,
	NoLicenses,
	HostsystemNotExist,
	DuplicateHost,
	InvalidApp
}
