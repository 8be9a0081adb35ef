/*
 * Classifies the running Windows release from the environment's OS version into an
 * OperatingSystemType, logging the raw version and the result. The environment is read through an
 * injected abstraction. An unreadable version yields nulls, which classify as Unkown.
 */
using System;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Version = System.Version;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;

internal class WindowsTypeProvider : IWindowsTypeProvider
{
    /// <summary>
    /// Abstraction over System.Environment, registered as a singleton EnvironmentAdapter.
    /// </summary>
    private readonly Thinktecture.IEnvironment _environment;
    private readonly ILogger<WindowsTypeProvider> _logger;

    public WindowsTypeProvider(Thinktecture.IEnvironment environment, ILogger<WindowsTypeProvider> logger)
    {
        _environment = environment;
        _logger = logger ?? NullLogger<WindowsTypeProvider>.Instance;
    }

    public OperatingSystemType Value
    {
        get
        {
            var value = GetOperatingSystemTypeFromEnvironment();
            _logger.LogDebug("{Provider} return windows type {WindowsType}",
                nameof(WindowsTypeProvider), value);
            return value;
        }
    }
    
    private static OperatingSystemType GetOperatingSystemType(int? major, int? minor, int? build, int? revision)
    {
        // Comparisons on null int? are false, so a null version fails every check and reaches
        // Unkown. For example, 10.0.22631 is classed as Windows_11.
        if (major >= 10 && minor >= 0 && build >= 22000)
            return OperatingSystemType.Windows_11;

        // 10.0.19045 is classed as Windows_10. A version with Build -1, such as 10.0, also lands
        // here because -1 < 22000.
        if (major >= 10 && minor <= 0 && build < 22000)
            return OperatingSystemType.Windows_10;

        // This check must stay before the Windows_8 one, since 6.3.9600 also satisfies major >= 6,
        // minor >= 2 and build >= 9200.
        if (major >= 6 && minor is >= 3 && build >= 9600)
            return OperatingSystemType.Windows_8_1;

        // 6.2.9200 is classed as Windows_8. 6.1.7601 matches no check and falls through to Unkown.
        if (major >= 6 && minor is >= 2 && build >= 9200)
            return OperatingSystemType.Windows_8;

        return OperatingSystemType.Unkown;
    }

    private OperatingSystemType GetOperatingSystemTypeFromEnvironment()
    {
        var version = GetOperatingSystemVersionFromEnviroment();
        
        _logger.LogTrace("Environment provides windows version {WindowsVersion}",
            version);
        
        // The ?. operators turn a null version into four null arguments instead of throwing.
        return GetOperatingSystemType(version?.Major, version?.Minor, version?.Build, version?.Revision);
    }
    
    /// <summary>
    ///     Provides information based on the current environment, e.g. wrapper for <see cref="Environment.OSVersion" />.
    /// </summary>
    private Version? GetOperatingSystemVersionFromEnviroment()
    {
        try
        {
            // Other exception types are not caught and propagate.
            return _environment.OSVersion.Version;
        }
        // wrapper for Environment is necessary for unit testing, 
        // but InvalidOperationException has to be taken into account nevertheless
        catch (InvalidOperationException ex)
        {
            _logger.LogWarning(ex, "Error occured while getting version from environment.");

            return null;
        }
    }
}
