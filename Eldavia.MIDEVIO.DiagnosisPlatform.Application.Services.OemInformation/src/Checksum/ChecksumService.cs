/*
 * Checks a byte buffer against a checksum using one of two Fletcher-16 variants, chosen by the
 * algorithm passed in. Both variants keep two running sums modulo 255. The plain variant compares
 * the sums it computes with the two checksum bytes. The custom variant runs the sums over the
 * payload followed by the checksum bytes and passes when both sums end at zero.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Exceptions;


namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Checksum;

public class ChecksumService : IChecksumService
{
    public bool Validate(byte[] buffer, byte[] checksum, ChecksumAlgorithm algorithm)
    {
        // Any algorithm value not listed here throws ChecksumServiceException rather than
        // returning false, so callers must catch it.
        return algorithm switch
        {
            ChecksumAlgorithm.Fletcher16 => ValidateFletcher16(buffer, checksum),
            ChecksumAlgorithm.CustomFletcher16 => ValidateCustomFletcher16(buffer, checksum),
            _ => throw new ChecksumServiceException($"No validation implemented for algorithm {algorithm}.")
        };
    }

    private static bool ValidateCustomFletcher16(byte[] buffer, byte[] checksum)
    {
        byte[] data = buffer.Concat(checksum).ToArray();

        int sum1 = 0;
        int sum2 = 0;

        // Example: data {1,2} gives sum1 1 then 3 and sum2 1 then 4.
        foreach (byte b in data)
        {
            sum1 = (sum1 + b) % 255;
            sum2 = (sum2 + sum1) % 255;
        }

        return sum1 == 0 && sum2 == 0;
    }

    private static bool ValidateFletcher16(byte[] buffer, byte[] checksum)
    {
        int sum1 = 0;
        int sum2 = 0;

        foreach (byte b in buffer)
        {
            sum1 = (sum1 + b) % 255;
            sum2 = (sum2 + sum1) % 255;
        }

        // Expected byte order is sum2 then sum1. For buffer {1,2} the checksum must be {4,3}.
        var calculatedChecksum = new[]
        {
            (byte)sum2,
            (byte)sum1
        };

        return calculatedChecksum[0] == checksum[0] && calculatedChecksum[1] == checksum[1];
    }
}
