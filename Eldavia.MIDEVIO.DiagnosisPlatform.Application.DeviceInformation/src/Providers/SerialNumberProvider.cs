using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class SerialNumberProvider : ISerialNumberProvider
{
    /// <summary>
    /// The WMI class name to read the serial number.
    /// </summary>
    private static readonly string _wmiClassName = "Win32_BIOS";

    /// <summary>
    /// The WMI property name to read the serial number.
    /// </summary>
    private static readonly string _wmiPropertyName = "SerialNumber";

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<SerialNumberProvider> _logger;

    /// <summary>
    /// The WMI service.
    /// </summary>
    private readonly IWmiService _wmiService;

    /// <summary>
    /// Initializes a new instance of the <see cref="SerialNumberProvider"/> class.
    /// </summary>
    /// <param name="wmiService">The wmi service.</param>
    /// <param name="logger">The logger.</param>
    public SerialNumberProvider(IWmiService wmiService, ILogger<SerialNumberProvider> logger)
    {
        _wmiService = wmiService;
        _logger = logger ?? NullLogger<SerialNumberProvider>.Instance;
    }

    /// <summary>
    /// Returns the serial number of the BIOS.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public string? Value
    {
        get
        {
            var serialNumber = _wmiService.PropertyQuery<string>(_wmiClassName, _wmiPropertyName);

            _logger.LogDebug("{Provider} return serial number {SerialNumber}", nameof(SerialNumberProvider), serialNumber);

            return serialNumber;
        }
    }
}
