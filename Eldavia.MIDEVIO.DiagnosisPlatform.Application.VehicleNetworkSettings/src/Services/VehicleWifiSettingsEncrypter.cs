using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public class VehicleWifiSettingsEncrypter : IVehicleWifiSettingsEncrypter
{
    private readonly IEncryptionServiceFactory _encryptionServiceFactory;

    public VehicleWifiSettingsEncrypter(IEncryptionServiceFactory encryptionServiceFactory)
    {
        _encryptionServiceFactory = encryptionServiceFactory;
    }

    public VehicleWifiSettingsModel? EncryptVehicleWifiSettingsModel(VehicleWifiSettingsModel? unencryptedModel, string publicKey)
    {
        var encryptionService = _encryptionServiceFactory.Create(publicKey);

        if (unencryptedModel == null)
        {
            return null;
        }

        var encryptedPassword = !string.IsNullOrEmpty(unencryptedModel.Password)
                                    ? encryptionService.Encrypt(unencryptedModel.Password)
                                    : default;

        var encryptedProxyPassword = !string.IsNullOrEmpty(unencryptedModel.ProxySettings?.Password)
                                         ? encryptionService.Encrypt(unencryptedModel.ProxySettings.Password)
                                         : default;

        return unencryptedModel with
        {
            Password = encryptedPassword,
            ProxySettings = unencryptedModel.ProxySettings == null ? null : unencryptedModel.ProxySettings with { Password = encryptedProxyPassword! }
        };
    }
}
