using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers;

/// <summary>
/// Provides the vehicle Wi-Fi settings.
/// </summary>
public interface IVehicleWifiSettingsProvider : IProvider<VehicleWifiSettingsModel?>
{
}
