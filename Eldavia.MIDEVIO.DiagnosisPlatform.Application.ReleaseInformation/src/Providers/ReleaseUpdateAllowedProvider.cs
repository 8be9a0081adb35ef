/*
 * Reads the license for the application id from the start-key service and returns one flag from
 * its license parameter as whether a release update is allowed. The id lookup must come before
 * ReadLicense, and the listed license, hardware and argument exceptions are logged as warnings and
 * turn into null.
 */
using System;
using System.Linq;
using System.Runtime.Versioning;

using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public class ReleaseUpdateAllowedProvider : IReleaseUpdateAllowedProvider
{
  #region Constants
  /// <summary>
  /// The position is counted from the end after Reverse: for elements a, b, c, d the reversed order
  /// is d, c, b, a, and position 1 selects c, the second-to-last. With fewer than two elements
  /// ElementAt throws ArgumentOutOfRangeException, which is an ArgumentException, so the catch
  /// returns null.
  /// </summary>
  private static readonly int releaseUpdateAllowedBitsPosition = 1;
  #endregion

  #region Fields
  private readonly ILogger<ReleaseUpdateAllowedProvider> _logger;
  private readonly IStartkeyService _startKeyInstance;
  #endregion

  #region Constructors
  public ReleaseUpdateAllowedProvider(
    IStartkeyService startKeyInstance,
    ILogger<ReleaseUpdateAllowedProvider> logger)
  {
    _startKeyInstance = startKeyInstance;
    _logger           = logger ?? NullLogger<ReleaseUpdateAllowedProvider>.Instance;
  }
  #endregion

  #region Properties
  public bool? Value
  {
    get
    {
      try
      {
        var releaseUpdateAllowedAppId    = _startKeyInstance.GetInDiaAppId();
        var releaseUpdateAllowedResponse = _startKeyInstance.ReadLicense(releaseUpdateAllowedAppId);
        var releaseUpdateAllowedBit =
          releaseUpdateAllowedResponse.LicenseParameter.Reverse().ElementAt(releaseUpdateAllowedBitsPosition);

        return releaseUpdateAllowedBit;
      }
      catch (Exception exception) when (
        exception is LicenseAccessException or InvalidHardwareException
        or InvalidLicenseException or ArgumentException)
      {
        _logger.LogWarning(exception, "Error determing the information, if a release update is allowed.");

        return default;
      }
    }
  }
  #endregion
}
