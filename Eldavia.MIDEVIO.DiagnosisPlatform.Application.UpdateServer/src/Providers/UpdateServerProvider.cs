/*
 * Assembles an UpdateServerModel from the injected address and mode providers, both of which are
 * cached decorators in the shown registration. The address provider consults the mode itself, so
 * the mode is asked for twice per build.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.UpdateServer.Providers;

public class UpdateServerProvider : IUpdateServerProvider
{
  private readonly IUpdateServerAddressProvider _addressProvider;
  private readonly ILogger<UpdateServerProvider> _logger;
  private readonly IUpdateServerModeProvider _modeProvider;

  public UpdateServerProvider(
    IUpdateServerAddressProvider addressProvider,
    IUpdateServerModeProvider modeProvider,
    ILogger<UpdateServerProvider> logger)
  {
    _addressProvider = addressProvider;
    _modeProvider = modeProvider;
    _logger = logger ?? NullLogger<UpdateServerProvider>.Instance;
  }

  public UpdateServerModel? Value => GetUpdateServerFromProviders();

  private UpdateServerModel GetUpdateServerFromProviders()
  {
    // Address is read before Mode, so any file read for the mode happens first inside the address
    // lookup.
    UpdateServerModel updateServer = new()
    {
      Address = _addressProvider.Value,
      Mode = _modeProvider.Value
    };

    _logger.LogTrace(
      "{Provider} return {UpdateServer}",
      nameof(UpdateServerProvider),
      updateServer);

    return updateServer;
  }
}
