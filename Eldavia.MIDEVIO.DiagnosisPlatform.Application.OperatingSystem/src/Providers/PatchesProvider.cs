/*
 * Lists installed Windows hotfix IDs by querying WMI through the injected service and flattening
 * every returned property value into a sequence of strings. The result is logged and returned.
 */
using System.Runtime.Versioning;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

internal class PatchesProvider : IPatchesProvider
{
    /// <summary>
    /// Only the HotFixID property is requested, which keeps each returned class small.
    /// </summary>
    private static readonly string _wmiClassName = "Win32_QuickFixEngineering";
    private static readonly string[] _wmiPropertyNames = ["HotFixID"];

    private readonly ILogger<PatchesProvider> _logger;
    private readonly IWmiService _wmiService;
    
    public PatchesProvider(IWmiService wmiService, ILogger<PatchesProvider> logger)
    {
        _wmiService = wmiService;
        _logger = logger ?? NullLogger<PatchesProvider>.Instance;
    }
    
    [SupportedOSPlatform("windows")]
    public IEnumerable<string> Value
    {
        get
        {
            // The sequence returned here is lazy, so the debug log receives the enumerable object
            // itself and not a materialized list.
            var value = GetPatchesFromWmi();
            _logger.LogDebug("{Provider} return windows patches {WindowsPatches}",
                nameof(PatchesProvider), value);
            return value;
        }
    }
    
    [SupportedOSPlatform("windows")]
    private IEnumerable<string?> GetPatchesFromWmi()
    {
        // Query runs immediately. The SelectMany projection is deferred and reruns on each
        // enumeration. A null property value becomes null rather than being skipped. For example,
        // two result classes with one HotFixID each give two strings.
        return _wmiService.Query(_wmiClassName, _wmiPropertyNames).Classes
            .SelectMany(c => c.Properties.Select(p => p.Value?.ToString()));
    }
}
