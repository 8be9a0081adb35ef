using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Providers;

/// <summary>
/// Provides the vehicle LAN settings.
/// </summary>
public interface IVehicleLanSettingsProvider : IProvider<VehicleLanSettingsModel?>
{
}
