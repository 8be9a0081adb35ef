/*
 * Creates an IEncryptionService bound to the given public key string.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public interface IEncryptionServiceFactory
{
    IEncryptionService Create(string publicKey);
}
