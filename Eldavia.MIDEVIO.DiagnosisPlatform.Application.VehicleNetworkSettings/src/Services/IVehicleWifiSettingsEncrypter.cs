using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public interface IVehicleWifiSettingsEncrypter
{
    VehicleWifiSettingsModel? EncryptVehicleWifiSettingsModel(VehicleWifiSettingsModel? unencryptedModel, string publicKey);
}
