/*
 * Encrypts and decrypts strings with an RSA key pair kept in a named Windows key container. Text
 * becomes bytes through the injected encoding, and cipher text is carried as Base64. Both methods
 * share one provider that is built on first use and becomes null if the container cannot be
 * opened. Decrypt hands back its input unchanged when decoding or decryption fails. Encrypt wraps
 * any such failure in VehicleNetworkSettingsServiceException.
 */
using System;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services.Exceptions;
using Thinktecture;
using Thinktecture.Text;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.VehicleNetworkSettings.Services;

internal class CustomDecryptionService : IDecryptionService
{
    /// <summary>
    /// Opening the container by name lets every instance reuse the same persisted key pair.
    /// </summary>
    private static readonly string _containerName = "DiagnosisPlatformAPI";

    private readonly IConvert _convert;
    private readonly IEncoding _encoding;
    private readonly Lazy<RSACryptoServiceProvider> _rsaCryptoServiceProvider;

    [SupportedOSPlatform(platformName: "windows")]
    public CustomDecryptionService(IConvert convert, IEncoding encoding)
    {
        _convert = convert;
        _encoding = encoding;
        // Lazy caches whatever the factory returns, including null, so this instance never retries
        // a failed container open.
        _rsaCryptoServiceProvider = new Lazy<RSACryptoServiceProvider>(GetRsaCryptoServiceManager!);
    }

    [SupportedOSPlatform(platformName: "windows")]
    private RSACryptoServiceProvider? GetRsaCryptoServiceManager()
    {
        // Only cryptographic and platform failures become null; any other exception escapes
        // through Lazy.Value.
        try { return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = _containerName }); } catch (Exception exception) when (exception is CryptographicException or PlatformNotSupportedException) { return null; }
    }

    public string? Decrypt(string? input)
    {
        try
        {
            if (input == default)
            {
                return default;
            }

            var inputAsArray = input.ToCharArray();
            // Malformed Base64 raises FormatException here, and the filter below turns that into
            // returning the input as it is.
            var inputAsByteArray = _convert.FromBase64CharArray(chars: inputAsArray, offset: 0, length: inputAsArray?.Length ?? 0);
            inputAsByteArray = _rsaCryptoServiceProvider.Value?.Decrypt(rgb: inputAsByteArray, fOAEP: true);

            return _encoding.GetString(inputAsByteArray!);
        }
        catch (Exception exception) when (exception is ArgumentException or CryptographicException or DecoderFallbackException or FormatException) { return input; }
    }

    public string? Encrypt(string? input)
    {
        try
        {
            if (input == default)
            {
                return default;
            }

            var inputAsByteArray = _encoding.GetBytes(input);
            // A missing container is raised as CryptographicException so the catch below wraps it
            // like any other encryption failure.
            var rsaCryptoServiceProvider = _rsaCryptoServiceProvider.Value ?? throw new CryptographicException($"Key container '{_containerName}' is not available.");
            inputAsByteArray = rsaCryptoServiceProvider.Encrypt(rgb: inputAsByteArray, fOAEP: true);

            return _convert.ToBase64String(inputAsByteArray);
        }
        catch (Exception exception) when (exception is ArgumentException or CryptographicException or EncoderFallbackException or FormatException)
        {
            throw new VehicleNetworkSettingsServiceException("Encrypting value of input failed.", exception);
        }
    }
}
