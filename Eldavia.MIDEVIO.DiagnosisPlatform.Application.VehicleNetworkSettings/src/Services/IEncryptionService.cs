/*
 * Contract for one-way string encryption, with no decrypt method.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public interface IEncryptionService
{
    string Encrypt(string input);
}
