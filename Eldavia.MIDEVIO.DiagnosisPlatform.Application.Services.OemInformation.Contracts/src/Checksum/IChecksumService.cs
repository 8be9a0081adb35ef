/*
 * The aliases let the contract and its XML documentation name the exception and enumeration types
 * by a short prefix. Validate checks a supplied checksum against a buffer and documents
 * ChecksumServiceException as a way it may fail.
 */
using Exceptions = Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Exceptions;
using Enumerations = Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Enumerations;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum;

/// <summary>
/// Callers choose the algorithm on each call, not once when the service is created.
/// </summary>
public interface IChecksumService
{
    /// <summary>
    /// Validate the given checksum for a buffer with a given algorithm.
    /// </summary>
    /// <exception cref="Exceptions.ChecksumServiceException"/>
    /// <param name="buffer">The buffer against which we will validate the checksum</param>
    /// <param name="checksum">The checksum we're trying to validate</param>
    /// <param name="algorithm">The algorithm used for the checksum</param>
    bool Validate(byte[] buffer, byte[] checksum, Enumerations.ChecksumAlgorithm algorithm);
}
