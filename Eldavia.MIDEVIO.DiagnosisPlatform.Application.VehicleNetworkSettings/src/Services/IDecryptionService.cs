/*
 * Contract for converting strings to encrypted form and back.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

public interface IDecryptionService
{
    string Decrypt(string input);
    string Encrypt(string input);
}
