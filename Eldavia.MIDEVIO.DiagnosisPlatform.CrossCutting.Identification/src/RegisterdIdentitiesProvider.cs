/*
 * Loads a table that maps API key strings to identity Guids from a JSON file named in the bound
 * options, and freezes it for fast read-only lookups. The file is read once, on first access.
 * Handled read and parse failures are logged and produce an empty table, so no key will resolve.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification;

public class RegisterdIdentitiesProvider : IRegisterdIdentitiesProvider
{
    private readonly IOptions<IdentityServiceOptions> _configuration;
    private readonly IFileSystemService _fileSystemService;
    private readonly ILogger<RegisterdIdentitiesProvider> _logger;
    private readonly ISerializer _jsonSerializer;
    /// <summary>
    /// Filled only when the interface property is first read; Lazy's default mode runs the loader
    /// on at most one thread.
    /// </summary>
    private readonly Lazy<FrozenDictionary<string, Guid>> _identidies;

    public RegisterdIdentitiesProvider(
        IOptions<IdentityServiceOptions> configuration,
        IFileSystemService fileSystemService,
        IJsonSerializer jsonSerializer,
        ILogger<RegisterdIdentitiesProvider> logger)
    {
        _configuration = configuration;
        _fileSystemService = fileSystemService;
        _jsonSerializer = jsonSerializer;
        _logger = logger ?? NullLogger<RegisterdIdentitiesProvider>.Instance;
        _identidies = new(ReadIdentidiesFromFile);
    }
    
    /// <summary>
    /// Explicit implementation, so the table is reachable only through the interface type, which is
    /// how IdentityService reads it.
    /// </summary>
    FrozenDictionary<string, Guid> IRegisterdIdentitiesProvider.Identities
        => _identidies.Value;

    private FrozenDictionary<string, Guid> ReadIdentidiesFromFile()
    {
        try
        {
            var content = _fileSystemService.ReadAllText(_configuration.Value.RegistedIdentitiesTableFilePath);
            // A JSON null deserializes to null, so the fallback yields an empty table instead.
            var registeredIdentities = _jsonSerializer.Deserialize<Dictionary<string, Guid>>(content)
                                 ?? new Dictionary<string, Guid>();
            // Freezing without a comparer uses default string equality, so keys match ordinally
            // and case-sensitively.
            return registeredIdentities.ToFrozenDictionary();
        }
        catch (Exception ex) when (ex is SerializationException
                                       or ArgumentNullException
                                       or FileSystemServiceException)
        {
            // Only these three exception types land here. Any other escapes the loader, and Lazy
            // rethrows it on each later access.
            _logger.LogError(ex,
                "Error reading the registerd identities table from file {RegistedIdentitiesTableFilePath}",
                _configuration.Value.RegistedIdentitiesTableFilePath);

            return new Dictionary<string, Guid>().ToFrozenDictionary();
        }
    }
}
