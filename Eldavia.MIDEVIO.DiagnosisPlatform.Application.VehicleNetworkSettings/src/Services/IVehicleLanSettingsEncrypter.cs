/*
 * Contract that encrypts a VehicleLanSettingsModel with an optional public key.
 * handleProxyUsername defaults to false when callers omit it.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public interface IVehicleLanSettingsEncrypter
{
    VehicleLanSettingsModel EncryptVehicleLanSettingsModel(VehicleLanSettingsModel unencryptedModel, string? publicKey, bool handleProxyUsername = false);
}
