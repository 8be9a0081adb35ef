using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;

/// <summary>
/// IZbusService requests the start key of this device from the ZBUS server.
/// </summary>
public interface IZbusService
{
	/// <summary>
	/// Asks the ZBUS server for the start key of this device and saves or deletes the local start key as the server answers.
	/// </summary>
	/// <returns>The result of the update.</returns>
	XentryLicenseUpdateResponseCode DownloadAndSaveStartKey();

	/// <summary>
	/// Asks the ZBUS server for the system number of this device.
	/// </summary>
	/// <returns>The system number, or null if it could not be resolved.</returns>
	string GetSystemNumber();
}
