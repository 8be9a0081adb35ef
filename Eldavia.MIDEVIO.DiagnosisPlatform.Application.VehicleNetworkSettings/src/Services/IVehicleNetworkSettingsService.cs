using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Objects;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

/// <summary>
/// Reads and sets network settings from/to the system.
/// </summary>
public interface IVehicleNetworkSettingsService
{
    /// <summary>
    /// Gets the vehicle network settings from the vehicle's filesystem.
    /// </summary>
    /// <returns>The vehicle network settings.</returns>
    NetworkSettings GetVehicleNetworkSettings();

    /// <summary>
    /// Sets the vehicle network settings on the vehicle's filesystem.
    /// </summary>
    void SetVehicleNetworkSettings(NetworkSettings vehicleNetworkSettings);
}
