/*
 * Reads the license for the application id from the start-key service and returns one flag of its
 * license parameter as whether a release update is mandatory. The listed license, hardware and
 * argument exceptions are logged as warnings and yield null.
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

public class ReleaseUpdateMandatoryProvider : IReleaseUpdateMandatoryProvider
{
  #region Constants
  /// <summary>
  /// With no initializer this field is 0, so after Reverse it selects the last element: for a, b, c
  /// it returns c. An empty or null parameter throws an ArgumentException subtype that the catch
  /// turns into null.
  /// </summary>
  private static readonly int releaseUpdateMandatoryBitsPosition;
  #endregion

  #region Fields
  private readonly ILogger<ReleaseUpdateMandatoryProvider> _logger;
  private readonly IStartkeyService _startKeyInstance;
  #endregion

  #region Constructors
  public ReleaseUpdateMandatoryProvider(
    IStartkeyService startKeyInstance,
    ILogger<ReleaseUpdateMandatoryProvider> logger)
  {
    _startKeyInstance = startKeyInstance;
    _logger           = logger ?? NullLogger<ReleaseUpdateMandatoryProvider>.Instance;
  }
  #endregion

  #region Properties
  public bool? Value
  {
    get
    {
      try
      {
        // The id fetched here is the only input to ReadLicense, so these two calls must stay in
        // this order.
        var releaseUpdateMandatoryAppId    = _startKeyInstance.GetInDiaAppId();
        var releaseUpdateMandatoryResponse = _startKeyInstance.ReadLicense(releaseUpdateMandatoryAppId);
        var releaseUpdateMandatoryBit =
          releaseUpdateMandatoryResponse.LicenseParameter.Reverse()
            .ElementAt(releaseUpdateMandatoryBitsPosition);

        return releaseUpdateMandatoryBit;
      }
      catch (Exception exception) when (
        exception is LicenseAccessException or InvalidHardwareException
        or InvalidLicenseException or ArgumentException)
      {
        _logger.LogWarning(exception, "Error determing the information, if a release update is mandatory");

        return default;
      }
    }
  }
  #endregion
}
