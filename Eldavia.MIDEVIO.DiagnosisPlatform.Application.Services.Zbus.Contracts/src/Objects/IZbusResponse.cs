using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Objects;

/// <summary>
/// IZbusResponse is the reply of the ZBUS server.
/// </summary>
public interface IZbusResponse
{
	/// <summary>
	/// Gets the answer code of the server.
	/// </summary>
	ZbusCode Code { get; }

	/// <summary>
	/// Gets the hardware id the server answered for.
	/// </summary>
	string? HardwareID { get; }

	/// <summary>
	/// Gets the message of the server.
	/// </summary>
	string? Message { get; }

	/// <summary>
	/// Gets the start key sent by the server.
	/// </summary>
	string? StartKey { get; }

	/// <summary>
	/// Gets the system number of the device.
	/// </summary>
	string? SystemNumber { get; }
}
