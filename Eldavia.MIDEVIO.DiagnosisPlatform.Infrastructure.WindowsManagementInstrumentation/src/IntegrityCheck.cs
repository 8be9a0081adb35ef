/*
 * Validates a string whose last four characters are a hex checksum over the text before them, and
 * returns that leading text only if it checks out. The body is ASCII-encoded and the four hex
 * digits become two bytes. The combined bytes are fed through a Fletcher-style pair of mod-255
 * running sums that must both end at zero. Failures surface as plain Exception instances, wrapping
 * the underlying error where there is one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation
{
    [ExcludeFromCodeCoverage]
    internal static class IntegrityCheck
    {
        private static readonly int checksumLengthOfSystemInformationString = 4;

        internal static string GetVerifiedSystemInformationString(string checkString)
        {
            // At least five characters are needed so that one body character comes before the four
            // checksum characters. A string of four or fewer characters is rejected before any
            // parsing.
            if (checkString.Length <= checksumLengthOfSystemInformationString)
            {
                throw new Exception(
                    $"Invalid string length. The string must be {checksumLengthOfSystemInformationString} bytes long");
            }

            try
            {
                // Example: "A7D41" splits into the body "A" and the checksum "7D41", which become
                // the bytes 65, then 125 and 65.
                var systemInformation = checkString.Substring(
                    0,
                    checkString.Length - checksumLengthOfSystemInformationString);

                var checkSum = checkString.Substring(
                    checkString.Length - checksumLengthOfSystemInformationString,
                    checksumLengthOfSystemInformationString);

                var asciiBytes = Encoding.ASCII.GetBytes(systemInformation);

                var checksumBytes = ConvertToBytesFromHex(checkSum);

                VerifyChecksum(asciiBytes.Concat(checksumBytes));

                return systemInformation;
            }
            catch (Exception ex)
                when (ex is ArgumentOutOfRangeException || ex is ArgumentNullException || ex is EncoderFallbackException)
            {
                throw new Exception("The conversion of the checksum value to a byte failed", ex);
            }
        }

        private static IEnumerable<byte> ConvertToBytesFromHex(string hexString)
        {
            try
            {
                var numberBase = 16;
                return new[]
                {
                    Convert.ToByte(hexString.Substring(0, 2), numberBase),
                    Convert.ToByte(hexString.Substring(2, 2), numberBase),
                };
            }
            catch (Exception ex)
                when (ex is ArgumentException || ex is ArgumentOutOfRangeException || ex is FormatException ||
                      ex is OverflowException)
            {
                throw new Exception("The conversion of the checksum value to a byte failed", ex);
            }
        }

        private static void VerifyChecksum(IEnumerable<byte> dataWithChecksum)
        {
            // Worked through "A7D41": the bytes 65, 125 and 65 move chkA 65→190→0 and chkB 65→0→0,
            // so the check passes. A wrong check byte leaves at least one sum non-zero.
            var chkA = 0;
            var chkB = 0;
            foreach (var x in dataWithChecksum)
            {
                chkA = (chkA + x) % 255;
                chkB = (chkB + chkA) % 255;
            }

            if (chkA != 0 || chkB != 0)
            {
                throw new Exception("The checksum of the system information string is incorrect");
            }
        }
    }
}
