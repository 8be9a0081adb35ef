/*
 * Holds the converter, encoding and padding shared by all encryption, and builds a new
 * EncryptionService for each public key it is given. Each created service imports its own key
 * lazily, so Create does no cryptographic work and a bad key only fails on the first Encrypt call.
 */
using System.Runtime.Versioning;
using System.Security.Cryptography;
using Thinktecture;
using Thinktecture.Text;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

internal class EncryptionServiceFactory : IEncryptionServiceFactory
{
    private readonly IConvert _convert;
    private readonly IEncoding _encoding;
    private readonly RSAEncryptionPadding _rsaEncryptionPadding;

    public EncryptionServiceFactory(IConvert convert, IEncoding encoding, RSAEncryptionPadding rsaEncryptionPadding)
    {
        _convert = convert;
        _encoding = encoding;
        _rsaEncryptionPadding = rsaEncryptionPadding;
    }

    [SupportedOSPlatform("windows")]
    public IEncryptionService Create(string publicKey)
    {
        return new EncryptionService(_convert, _encoding, _rsaEncryptionPadding, publicKey);
    }
}
