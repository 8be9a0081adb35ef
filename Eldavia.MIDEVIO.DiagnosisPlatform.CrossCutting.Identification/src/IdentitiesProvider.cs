/*
 * Loads the list of identity records from a JSON file whose path comes from the bound options. The
 * file is read once, on first access, and the result is cached for the life of the instance.
 * Handled read and parse failures are logged and become an empty list, so callers see no
 * identities rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Options;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Serialization.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification;

public class IdentitiesProvider : IIdentitiesProvider
{
    private readonly IOptions<IdentityServiceOptions> _configuration;
    private readonly IFileSystemService _fileSystemService;
    private readonly ILogger<IdentitiesProvider> _logger;
    private readonly ISerializer _jsonSerializer;
    /// <summary>
    /// Created in the constructor but not filled until Identities is first read; Lazy's default
    /// thread-safe mode lets only one thread run the loader.
    /// </summary>
    private readonly Lazy<List<IdentityDto>> _identidies;

    public IdentitiesProvider(
        IOptions<IdentityServiceOptions> configuration,
        IFileSystemService fileSystemService,
        IJsonSerializer jsonSerializer,
        ILogger<IdentitiesProvider> logger)
    {
        _configuration = configuration;
        _fileSystemService = fileSystemService;
        _jsonSerializer = jsonSerializer;
        _logger = logger ?? NullLogger<IdentitiesProvider>.Instance;
        _identidies = new(ReadIdentidiesFromFile);
    }
    
    /// <summary>
    /// The first read triggers the file load, and every later read returns the same cached list.
    /// </summary>
    public IReadOnlyCollection<IdentityDto> Identities
        => _identidies.Value;

    private List<IdentityDto> ReadIdentidiesFromFile()
    {
        try
        {
            var content = _fileSystemService.ReadAllText(_configuration.Value.IdentitiesProviderFilePath);
            // A JSON null deserializes to null, so the fallback keeps the result a non-null, empty
            // list.
            var identities = _jsonSerializer.Deserialize<List<IdentityDto>>(content)
                                 ?? [];

            _logger.LogTrace("Identities from file {IdentitiesProviderFilePath} loaded {Identities}.",
                _configuration.Value.IdentitiesProviderFilePath, identities);

            return identities;
        }
        catch (Exception ex) when (ex is SerializationException
                                       or ArgumentNullException
                                       or FileSystemServiceException)
        {
            // Only these three exception types are absorbed here. Any other escapes the loader,
            // and because Lazy caches a loader's exception, it is rethrown on every later access.
            _logger.LogError(ex,
                "Error reading the identities table from file {IdentitiesProviderFilePath}.",
                _configuration.Value.IdentitiesProviderFilePath);

            return [];
        }
    }
}
