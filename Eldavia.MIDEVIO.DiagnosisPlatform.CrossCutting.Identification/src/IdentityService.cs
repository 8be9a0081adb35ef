/*
 * Resolves the caller's identity for one scope. An API key is mapped to a Guid through the
 * registered-keys table, and that Guid selects a record from the identity list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification.Contracts.Dtos;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.CrossCutting.Identification;

public class IdentityService : IIdentityService
{
    private readonly IReadOnlyCollection<IdentityDto> _identities;
    private readonly ILogger<IdentityService> _logger;
    private readonly System.Collections.Frozen.FrozenDictionary<string, Guid> _registeredIdentities;
    private IdentityDto? _identity;

    public IdentityService(
        IIdentitiesProvider identityProvider,
        IRegisterdIdentitiesProvider registerdIdentitiesProvider,
        ILogger<IdentityService> logger)
    {
        // Reading both properties here forces each provider's lazy file load the first time any
        // IdentityService is built.
        _identities = identityProvider.Identities;
        _registeredIdentities = registerdIdentitiesProvider.Identities;
        _logger = logger ?? NullLogger<IdentityService>.Instance;
    }

    public IdentityDto? CurrentIdentity
        => _identity;

    /// <summary>
    /// CurrentIdentity stays null until this is called, and each call replaces the previous value.
    /// </summary>
    public void SetIdentityByApiKey(string apiKey)
        => _identity = GetIdentityByApiKey(apiKey);

    private IdentityDto? GetIdentityByApiKey(string apiKey)
    {
        // The key must be non-null, because the dictionary lookup throws on a null key; the match
        // is exact and case-sensitive. A miss yields a null Guid to compare against.
        var registerdGuid
            = _registeredIdentities.TryGetValue(apiKey, out var registeredIdentity)
            ? registeredIdentity
            : (Guid?)null;

        // If several records share the Guid, the first one in file order wins.
        var identity
            = _identities.FirstOrDefault(x => x.Id == registerdGuid);

        _logger.LogTrace("API key returns identity {Identity}",
            identity);

        return identity;
    }
}
