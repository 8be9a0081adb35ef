/*
 * Keeps a locally stored start-key license in step with a remote server that answers HTTP GET
 * queries with XML. DownloadAndSaveStartKey reads the local application id, hardware ids and
 * license through IStartkeyService, queries the server with the current hardware id, and retries
 * with the old hardware id when the server answers Delete. HandleZbusResponse then maps the
 * answer's code to a XentryLicenseUpdateResponseCode, storing or removing the local license where
 * needed. GetSystemNumber sends the same kind of query with an extra flag and returns only the
 * system number. All HTTP traffic goes through GetAsync, which turns the request and parsing
 * failures it catches into null, so callers treat null as "no usable answer".
 */
using System;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.HttpClientService.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus.Objects;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.Zbus;

public class ZbusService : IZbusService
{
    /// <summary>
    /// ServerUrl is read through Value at each use, not captured in the constructor.
    /// </summary>
    private readonly IOptions<ZbusServiceOptions> _configuration;
    private readonly IHttpClientService _httpClientService;
    private readonly ILogger<ZbusService> _logger;
    private readonly IStartkeyService _startkeyService;
    private readonly IXmlSerializer _xmlSerializer;

    public ZbusService(
        IStartkeyService startKeyService,
        IHttpClientService httpClientService,
        IXmlSerializer serializationService,
        IOptions<ZbusServiceOptions> configuration,
        ILogger<ZbusService>? logger)
    {
        _startkeyService = startKeyService;
        _httpClientService = httpClientService;
        _xmlSerializer = serializationService;
        _configuration = configuration;
        // A missing logger is replaced by a no-op logger, so the logging calls below need no null
        // checks.
        _logger = logger ?? NullLogger<ZbusService>.Instance;
    }

    /// <summary>
    /// Reports the outcome as a status code: the exception types listed in the catch blocks are
    /// mapped to codes, and any other exception type reaches the caller.
    /// </summary>
    public XentryLicenseUpdateResponseCode DownloadAndSaveStartKey()
    {
        try
        {
            // Checked before any local data is read; the ZbusConfigurationException thrown here is
            // not among the caught types and reaches the caller.
            if (string.IsNullOrEmpty(_configuration.Value.ServerUrl))
            {
                throw new ZbusConfigurationException("Configured directory path 'ServerUrl' is empty.");
            }

            // Exceptions from reading the application id or current hardware id escape the loader
            // and land in the catch blocks here; for example, InvalidHardwareException becomes
            // NoValidHwdId.
            var localStartKeyDto = LoadStartKeyLicenseInformation();
            if (localStartKeyDto?.ApplicationId == null)
            {
                return XentryLicenseUpdateResponseCode.NoValidAppId;
            }

            // Stays null when there is no current hardware id or when GetAsync caught an error and
            // returned null; both cases end in ResponseSystemError below.
            ZbusResponseDto? zbusResponse = null;
            if (localStartKeyDto.HardwareId != null)
            {
                zbusResponse = SendRequestToServer((int)localStartKeyDto.ApplicationId, localStartKeyDto.HardwareId);
            }

            // A Delete answer for the current hardware id triggers one retry with the previous
            // hardware id, and only the second answer is handled, so its code decides what happens
            // to the local key. Without an old hardware id, the Delete answer itself is handled
            // below and removes the local key.
            if (zbusResponse != null
                && zbusResponse.Code == ZbusCode.Delete
                && localStartKeyDto.OldHardwareId != null)
            {
                zbusResponse = SendRequestToServer((int)localStartKeyDto.ApplicationId, localStartKeyDto.OldHardwareId);
                if (zbusResponse == null)
                {
                    return XentryLicenseUpdateResponseCode.ServerResponseNotValid;
                }

                return HandleZbusResponse(zbusResponse, localStartKeyDto);
            }

            // Reached for a first answer with any code other than Delete, or with Delete when no
            // old hardware id exists.
            if (zbusResponse != null)
            {
                return HandleZbusResponse(zbusResponse, localStartKeyDto);
            }

            return XentryLicenseUpdateResponseCode.ResponseSystemError;
        }
        catch (InvalidLicenseException)
        {
            return XentryLicenseUpdateResponseCode.NoValidAppId;
        }
        catch (InvalidHardwareException)
        {
            return XentryLicenseUpdateResponseCode.NoValidHwdId;
        }
        catch (ZbusDeleteException)
        {
            return XentryLicenseUpdateResponseCode.KeyNotDeleted;
        }
        catch (ZbusConnectivityException)
        {
            return XentryLicenseUpdateResponseCode.ServerNotAvailableType1;
        }
        catch (HttpRequestException)
        {
            return XentryLicenseUpdateResponseCode.ResponseSystemError;
        }
        catch (ZbusValidationException)
        {
            return XentryLicenseUpdateResponseCode.ServerResponseNotValid;
        }
    }

    /// <summary>
    /// Returns the server's system number, or null when the local application id or hardware id is
    /// missing or when no response can be parsed.
    /// </summary>
    public string GetSystemNumber()
    {
        var localStartKeyDto = LoadStartKeyLicenseInformation();
        if (localStartKeyDto == null || !localStartKeyDto.ApplicationId.HasValue || localStartKeyDto.HardwareId == null)
        {
            _logger.LogDebug("Unable to resolve system number.");
            return null!;
        }

        // Uses the withSystemNumber variant of the query. Unlike DownloadAndSaveStartKey, this
        // method ignores the response code and reads only SystemNumber.
        var zbusParameter = CreateRequestParameter(localStartKeyDto.ApplicationId.Value, localStartKeyDto.HardwareId, true);
        var uri = _configuration.Value.ServerUrl + "?" + zbusParameter;
        try
        {
            // Blocks on the task. Failures that GetAsync handles come back as null, so the catch
            // blocks below only see exceptions that escape it, which Result wraps in an
            // AggregateException.
            var result = GetAsync<ZbusResponseDto>(uri).Result;
            // The old hardware id is tried only when the first call produced no response at all,
            // not when a response arrives without a system number.
            if (result == null && localStartKeyDto.OldHardwareId != null)
            {
                var oldZbusParameter = CreateRequestParameter(localStartKeyDto.ApplicationId.Value, localStartKeyDto.OldHardwareId, true);
                uri = _configuration.Value.ServerUrl + "?" + oldZbusParameter;
                result = GetAsync<ZbusResponseDto>(uri).Result;
            }

            _logger.LogDebug("Resolved system number {SystemNumber}.", result?.SystemNumber);

            return result?.SystemNumber!;
        }
        catch (InvalidOperationException)
        {
            _logger.LogDebug("Error getting application id.");
        }
        catch (AggregateException e)
        {
            _logger.LogDebug(e.Flatten(), "Error getting response from ZBUS");
        }

        return null!;
    }

    /// <summary>
    /// Builds the query string. For example, applicationId 42 and hardwareId "ABC" give
    /// "timezone=UTC&amp;requestType=determineAuthorization&amp;codedAuthorization=xxxxxxxxxxxx42ABC0000000x",
    /// and "&amp;withSystemNumber=true" is appended when the flag is set.
    /// </summary>
    private static string CreateRequestParameter(int applicationId, string hardwareId, bool isWithSystemNumberParameter)
    {
        var subParameter = $"codedAuthorization=xxxxxxxxxxxx{applicationId}{hardwareId}0000000x";
        if (!isWithSystemNumberParameter)
        {
            return $"timezone=UTC&requestType={RequestTypeConstants.DetermineAuthorization}&{subParameter}";
        }

        return $"timezone=UTC&requestType={RequestTypeConstants.DetermineAuthorization}&{subParameter}&withSystemNumber=true";
    }

    /// <summary>
    /// Removes the locally stored license for the application id. A missing local start key or
    /// application id, or an InvalidLicenseException while reading or removing, yields
    /// KeyNotDeleted.
    /// </summary>
    private XentryLicenseUpdateResponseCode DeleteStartKey(StartKeyDto localStartKeyDto)
    {
        if (localStartKeyDto.StartKey == null)
        {
            return XentryLicenseUpdateResponseCode.KeyNotDeleted;
        }

        if (!localStartKeyDto.ApplicationId.HasValue)
        {
            return XentryLicenseUpdateResponseCode.KeyNotDeleted;
        }

        try
        {
            // The stored license object is read first because RemoveLicense takes that object
            // rather than the id.
            var localStartKey = _startkeyService.ReadLicenseWithoutCheck((int)localStartKeyDto.ApplicationId);
            _startkeyService.RemoveLicense(localStartKey);
            return XentryLicenseUpdateResponseCode.KeyDeletedSuccessfully;
        }
        catch (InvalidLicenseException)
        {
            return XentryLicenseUpdateResponseCode.KeyNotDeleted;
        }
    }

    /// <summary>
    /// Sends one GET with a client created for the address and disposed after the call, requires a
    /// success status, and deserializes the body as XML into T. Each listed exception type,
    /// including the HttpRequestException raised for a non-success status, is logged and turned
    /// into a null return, so callers must check for null; other exception types propagate.
    /// </summary>
    private async Task<T> GetAsync<T>(string uri) where T : class, new()
    {
        try
        {
            using var httpClient = _httpClientService.CreateHttpClientForAddress(uri);

            _logger.LogTrace("Call {Method)} with URL '{Uri}'.", nameof(GetAsync), uri);
            using var msg = await httpClient.GetAsync(uri);

            msg.EnsureSuccessStatusCode();

            var responseXml = await msg.Content.ReadAsStringAsync();
            var result = _xmlSerializer.Deserialize<T>(responseXml);
            return result;
        }
        catch (AggregateException e)
        {
            _logger.LogDebug(e.Flatten(), "Error getting response from ZBUS.");
        }
        catch (Exception e) when (e is ArgumentNullException or SerializationException or HttpRequestException or UriFormatException or InvalidOperationException)
        {
            _logger.LogInformation("Error getting response from server '{Uri}'.", uri);
            _logger.LogTrace(e, "Error getting response from server '{Uri}':", uri);
        }

        return null!;
    }

    /// <summary>
    /// Only Ok and Delete touch the local store; every other listed code maps straight to a status,
    /// and any code not listed becomes ResponseSystemError.
    /// </summary>
    private XentryLicenseUpdateResponseCode HandleZbusResponse(ZbusResponseDto zbusResponse, StartKeyDto localStartKeyDto)
    {
        try
        {
            return zbusResponse.Code switch
            {
                ZbusCode.Ok => SaveXentryLicens(localStartKeyDto, zbusResponse),
                ZbusCode.Delete => DeleteStartKey(localStartKeyDto),
                ZbusCode.NotExist => XentryLicenseUpdateResponseCode.NoKeyOnServer,
                ZbusCode.Expired => XentryLicenseUpdateResponseCode.NoKeyOnServer,
                ZbusCode.Locked => XentryLicenseUpdateResponseCode.NoKeyOnServer,
                ZbusCode.StartkeyExists => XentryLicenseUpdateResponseCode.CurrentKeyOk,
                ZbusCode.NoLicenses => XentryLicenseUpdateResponseCode.NoKeyOnServer,
                ZbusCode.HostsystemNotExist => XentryLicenseUpdateResponseCode.NoValidHwdId,
                ZbusCode.DuplicateHost => XentryLicenseUpdateResponseCode.NoValidHwdId,
                ZbusCode.InvalidApp => XentryLicenseUpdateResponseCode.NoValidAppId,
                _ => XentryLicenseUpdateResponseCode.ResponseSystemError
            };
        }
        catch (ZbusValidationException)
        {
            _logger.LogDebug("Error validation the response message.");
            return XentryLicenseUpdateResponseCode.ServerResponseNotValid;
        }
    }

    /// <summary>
    /// Collects the application id and current hardware id, and, when an application id exists, the
    /// previous hardware id and the license string after RemoveFormat. A caught failure in those
    /// later steps is logged and leaves the remaining fields null; for example, the DTO may have an
    /// OldHardwareId but no StartKey. When no exception escapes, the result is the new object and
    /// is never null.
    /// </summary>
    private StartKeyDto? LoadStartKeyLicenseInformation()
    {
        // These two calls sit outside the try, so their exceptions are not caught here.
        var localStartKeyDto = new StartKeyDto { ApplicationId = _startkeyService.GetInDiaAppId(), HardwareId = _startkeyService.GetHardwareId() };

        try
        {
            if (localStartKeyDto.ApplicationId != null)
            {
                localStartKeyDto.OldHardwareId = _startkeyService.GetOldHardwareId((int)localStartKeyDto.ApplicationId);

                var license = _startkeyService.ReadLicenseWithoutCheck((int)localStartKeyDto.ApplicationId);
                var licenseString = _startkeyService.RemoveFormat(license.LicenseString);
                localStartKeyDto.StartKey = licenseString;
            }
        }
        catch (Exception e) when (e is LicenseAccessException or InvalidHardwareException or InvalidLicenseException)
        {
            _logger.LogDebug("Unable to obtain local startkey information.");
        }

        return localStartKeyDto;
    }

    /// <summary>
    /// Stores the server's start key only when it is present, differs from the local key, and
    /// validates to the same application id as the local license.
    /// </summary>
    private XentryLicenseUpdateResponseCode SaveXentryLicens(StartKeyDto localStartKeyDto, ZbusResponseDto zbusResponseDto)
    {
        try
        {
            // Compared ignoring case, so a key that differs from the local one only in letter case
            // counts as current and nothing is written.
            if (localStartKeyDto.StartKey != null && zbusResponseDto.StartKey != null && zbusResponseDto.StartKey.Equals(localStartKeyDto.StartKey, StringComparison.InvariantCultureIgnoreCase))
            {
                return XentryLicenseUpdateResponseCode.CurrentKeyOk;
            }

            if (zbusResponseDto.StartKey == null)
            {
                _logger.LogDebug("Xnetry license was not saved.");
                return XentryLicenseUpdateResponseCode.KeyNotSaved;
            }

            _logger.LogDebug("Validate xentry licence...");
            // Rejects a key issued for another application: a local id of 42 and a key that
            // validates to 43 return KeyNotSaved without storing. Validation failures of the
            // caught exception types also end in KeyNotSaved.
            var responseApplicationId = _startkeyService.ValidateLicense(zbusResponseDto.StartKey).ApplicationId;
            if (responseApplicationId != localStartKeyDto.ApplicationId)
            {
                _logger.LogDebug("Xentry license was not saved.");
                return XentryLicenseUpdateResponseCode.KeyNotSaved;
            }

            _logger.LogDebug("Save the xentry licence.");
            _startkeyService.StoreLicense(zbusResponseDto.StartKey);
            return XentryLicenseUpdateResponseCode.KeyUpdateSuccessfully;
        }
        catch (Exception ex) when (ex is StartKeyException or InvalidLicenseException)
        {
            _logger.LogInformation(ex, "Encountered '{ExceptionName}' while trying to save license:", ex.GetType().Name);
            return XentryLicenseUpdateResponseCode.KeyNotSaved;
        }
    }

    /// <summary>
    /// Sends the determineAuthorization query without the system-number flag and returns the parsed
    /// response, or null when GetAsync caught an error.
    /// </summary>
    private ZbusResponseDto SendRequestToServer(int applicationId, string hardwareId)
    {
        var subParameter = CreateRequestParameter(applicationId, hardwareId, false);
        var uri = _configuration.Value.ServerUrl + "?" + subParameter;
        _logger.LogDebug("Send request to server {ServerUrl} with application Id {ApplicationId} and hardware Id {HardwareId}.", uri, applicationId, hardwareId);
        var response = GetAsync<ZbusResponseDto>(uri).Result;

        _logger.LogTrace("Server {ServerUrl} responses with {ZbusServerResponse}", uri, response);

        return response;
    }
}
