using System.Reflection;
using System.Runtime.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.Simulating;

/// <summary>
///     The implementation of mocks and simulation services for the DC. All methods return simulated, static values which
///     are read from files placed within this library.
/// </summary>
public class SimulationService : ISimulationService
{
    private static readonly string _simulationFileExtensionSeperator = ".";
    private readonly SimulationServiceOptions _configuration;
    private readonly IFileSystemService _fileSystemService;
    private readonly IIdentityService _identityService;
    private readonly ILogger<SimulationService> _logger;
    private readonly IJsonSerializer _serializer;

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="serializer">Serializes deserializes from and to JSON files</param>
    /// <param name="serviceConfiguration">Provides the configuration data</param>
    /// <param name="fileSystemService">provides file access</param>
    /// <param name="identityService">Provides the current user identity</param>
    public SimulationService(
        IJsonSerializer serializer,
        IOptions<SimulationServiceOptions> serviceConfiguration,
        IFileSystemService fileSystemService,
        IIdentityService identityService,
        ILogger<SimulationService> logger)
    {
        _serializer = serializer;
        _configuration = serviceConfiguration.Value;
        _fileSystemService = fileSystemService;
        _identityService = identityService;
        _logger = logger ?? NullLogger<SimulationService>.Instance;
    }

    /// <summary>
    ///     Returns the simulation data for the given type/workflow step from a (pre-defined) file.
    /// </summary>
    /// <typeparam name="T">Type of OE instance</typeparam>
    /// <returns>File contents as a .Net type, NULL if something went wrong</returns>
    public T? GetSimulationDataFor<T>() where T : class, new()
    {
        if (_configuration?.EnableSimulation ?? false)
        {
            var currentRoleId = _identityService.CurrentIdentity?.Id;

            if (!currentRoleId.HasValue)
            {
                return default(T);
            }

            try
            {
                var filename = GetSimulationFilePath<T>(currentRoleId.Value);

                _logger.LogTrace("Simulation file for user role '{UserRoleId}' is '{SimulationFilePath}'",
                    currentRoleId,
                    filename);

                var json = _fileSystemService.ReadAllText(filename);

                _logger.LogTrace("Simulation file contains {SimulationFileContent}", json);

                return json == null
                    ? default(T)
                    : _serializer.Deserialize<T>(json);
            }
            catch (FileSystemServiceException ex)
            {
                _logger.LogWarning(ex, "Error while reading a simulation file for {Role}.", currentRoleId);
            }
            catch (SerializationException ex)
            {
                _logger.LogWarning(
                    ex,
                    "Error occured, while reading and deserializing a simulation file for {Role}.",
                    currentRoleId
                );
            }
        }

        return default(T);
    }

    /// <summary>
    ///     Gets the path of the simulation data (file) for the given type/workflow step, depending on the users current role.
    /// </summary>
    private string GetSimulationFilePath<T>(Guid id)
    {
        var objectType = typeof(T).Name ?? string.Empty;

        // Location of the DLL
        var library = typeof(SimulationService).Assembly;
        var assemblyPath = _fileSystemService.GetDirectoryName(library.Location) ?? string.Empty;

        return _fileSystemService.CombinePath(
            assemblyPath,
            _configuration.BasePath,
            id.ToString(),
            objectType + _simulationFileExtensionSeperator + _configuration.FileExtension
        );
    }
}
