/*
 * Encrypts strings with an RSA public key given as PEM text, using the padding supplied by the
 * caller, and returns the cipher bytes as Base64. The key is imported on the first non-empty
 * Encrypt call, so a bad PEM surfaces there rather than in the constructor. Null and empty inputs
 * are returned as they are. Encoding and cryptographic failures are wrapped in
 * VehicleNetworkSettingsServiceException.
 */
using System;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Exceptions;
using Thinktecture;
using Thinktecture.Text;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

internal class EncryptionService : IEncryptionService
{
    private readonly IConvert _convert;
    private readonly IEncoding _encoding;
    private readonly Lazy<RSA> _rsaCng;
    private readonly RSAEncryptionPadding _rsaEncryptionPadding;

    [SupportedOSPlatform("windows")]
    public EncryptionService(IConvert convert, IEncoding encoding, RSAEncryptionPadding rsaEncryptionPadding, string publicKey)
    {
        _convert = convert;
        _encoding = encoding;
        _rsaEncryptionPadding = rsaEncryptionPadding;
        // Lazy caches an exception thrown by ImportFromPem, so with a malformed key every later
        // call fails the same way.
        _rsaCng = new Lazy<RSA>(() =>
        {
            var rsaCng = RSA.Create();
            rsaCng.ImportFromPem(publicKey);
            return rsaCng;
        });
    }

    [SupportedOSPlatform("windows")]
    public string? Encrypt(string? input)
    {
        // Returning early keeps empty strings from being encrypted, and the key is never loaded
        // for them.
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        try
        {
            var inputAsByteArray = _encoding.GetBytes(input);
            inputAsByteArray = _rsaCng.Value.Encrypt(data: inputAsByteArray, padding: _rsaEncryptionPadding);

            return _convert.ToBase64String(inputAsByteArray);
        }
        catch (Exception exception) when (exception is ArgumentException or CryptographicException or ArgumentNullException or EncoderFallbackException)
        {
            throw new VehicleNetworkSettingsServiceException($"Encrypting value of input failed.", exception);
        }
    }
}
