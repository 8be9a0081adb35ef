/*
 * Produces an encrypted copy of LAN settings for a given RSA public key and leaves the input model
 * untouched. Interface settings, RDS host name, proxy host and port are carried over as they are.
 * The proxy password is encrypted, and the proxy user is encrypted only when handleProxyUsername
 * is true. A null model yields null, and an absent proxy section stays null.
 */
using System.Security.Cryptography;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public class VehicleLanSettingsEncrypter : IVehicleLanSettingsEncrypter
{
    private readonly IEncryptionServiceFactory _encryptionServiceFactory;

    public VehicleLanSettingsEncrypter(IEncryptionServiceFactory encryptionServiceFactory)
    {
        _encryptionServiceFactory = encryptionServiceFactory;
    }

    public VehicleLanSettingsModel? EncryptVehicleLanSettingsModel(VehicleLanSettingsModel? unencryptedModel, string publicKey, bool handleProxyUsername)
    {
        // The service is created before the null check, so the factory runs even when the model is
        // null.
        var encryptionService = _encryptionServiceFactory.Create(publicKey);

        if (unencryptedModel == null)
        {
            return null;
        }

        // A null or empty password becomes null in the result instead of being encrypted.
        var encryptedPassword = !string.IsNullOrEmpty(unencryptedModel.ProxySettings?.Password)
                                    ? encryptionService.Encrypt(unencryptedModel.ProxySettings.Password)
                                    : default;

        // Without handleProxyUsername the user name is copied in plain text.
        var encryptedProxyUser = unencryptedModel.ProxySettings?.User;

        if (handleProxyUsername)
        {
            encryptedProxyUser = !string.IsNullOrEmpty(unencryptedModel.ProxySettings?.User)
                                     ? encryptionService.Encrypt(unencryptedModel.ProxySettings.User)
                                     : default;
        }

        return new VehicleLanSettingsModel
        {
            InterfaceSettings = unencryptedModel.InterfaceSettings,
            ProxySettings = unencryptedModel.ProxySettings == null ? null : new VehicleNetworkProxySettings
            {
                FullyQualifiedHostName = unencryptedModel.ProxySettings.FullyQualifiedHostName,
                Password = encryptedPassword,
                Port = unencryptedModel.ProxySettings.Port,
                User = encryptedProxyUser
            },
            RdsFullyQualifiedHostName = unencryptedModel.RdsFullyQualifiedHostName
        };
    }
}
