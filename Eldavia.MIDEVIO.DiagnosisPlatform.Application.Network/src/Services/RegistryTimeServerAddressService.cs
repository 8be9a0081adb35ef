/*
 * Reads the configured time server list from the registry through IRegistryService and turns it
 * into bare host names. Entries are separated by spaces, and anything after the first comma in an
 * entry is dropped. A missing value gives an empty sequence. For example, "host1,0x9  host2"
 * yields "host1" and "host2".
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Network.Services;

public class RegistryTimeServerAddressService : ITimeServerAddressService
{
    /// <summary>
    /// Location string handed to IRegistryService to read the server list as text.
    /// </summary>
    private const string _registryTimeServerKey =
        "HKLM\\SYSTEM\\CurrentControlSet\\Services\\w32time\\Parameters:NtpServer";
    private readonly char[] serverPostfixSeparators = new[] { ',' };

    private readonly char[] serverSeparators = new[] { ' ' };
    private readonly ILogger<RegistryTimeServerAddressService> _logger;
    private readonly IRegistryService _registryService;

    public RegistryTimeServerAddressService(IRegistryService registryService,
        ILogger<RegistryTimeServerAddressService> logger)
    {
        _registryService = registryService;
        _logger = logger ?? NullLogger<RegistryTimeServerAddressService>.Instance;
    }

    [SupportedOSPlatform("windows")]
    public IEnumerable<string> GetTimeServers()
    {
        // RemoveEmptyEntries drops the blanks between repeated spaces, so "host1  host2" gives two
        // entries, not three. A null registry value skips Split through the null-conditional
        // operator.
        var timeServers = _registryService.GetValueFromRegistryKey<string>(_registryTimeServerKey)
            ?.Split(serverSeparators, StringSplitOptions.RemoveEmptyEntries);

        // Select is lazy, so each suffix is removed only as the caller enumerates. With no value
        // read, an empty array is returned instead of null.
        return timeServers?.Select(RemovePostfixEntry) ?? Array.Empty<string>();
    }

    private string RemovePostfixEntry(string timeServer)
    {
        // Keeps the text before the first comma. Empty parts are removed first, so an entry like
        // ",host" yields "host".
        return timeServer.Split(serverPostfixSeparators, StringSplitOptions.RemoveEmptyEntries).First();
    }
}
