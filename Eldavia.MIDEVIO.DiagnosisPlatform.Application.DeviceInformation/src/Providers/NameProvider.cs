using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Thinktecture;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.DeviceInformation.Providers;

/// <inheritdoc />
public class NameProvider : INameProvider
{
    /// <summary>
    /// The environment.
    /// </summary>
    private readonly IEnvironment _environment;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger<NameProvider> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="NameProvider"/> class.
    /// </summary>
    /// <param name="environment">The environment.</param>
    /// <param name="logger">The logger.</param>
    public NameProvider(IEnvironment environment, ILogger<NameProvider> logger)
    {
        _environment = environment;
        _logger = logger ?? NullLogger<NameProvider>.Instance;
    }

    /// <summary>
    /// Returns the machine name.
    /// </summary>
    public string? Value
    {
        get
        {
            var name = GetSystemNameFromEnvironment();

            _logger.LogDebug("{Provider} return device name {DeviceName}", nameof(NameProvider), name);

            return name;
        }
    }

    /// <summary>
    /// Returns the machine name from environment.
    /// </summary>
    /// <returns>The machine name.</returns>
    private string? GetSystemNameFromEnvironment()
    {
        try
        {
            return _environment.MachineName;
        }
        catch (InvalidOperationException exception)
        {
            _logger.LogError(exception, "Error while reading system (machine) name");
            return null;
        }
    }
}
