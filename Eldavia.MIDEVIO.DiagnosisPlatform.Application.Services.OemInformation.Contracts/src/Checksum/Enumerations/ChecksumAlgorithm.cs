/*
 * Names the checksum algorithms a caller can request; Unknown is the default zero value.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Enumerations;

public enum ChecksumAlgorithm
{
    Unknown,
    Fletcher16,
    CustomFletcher16
}
