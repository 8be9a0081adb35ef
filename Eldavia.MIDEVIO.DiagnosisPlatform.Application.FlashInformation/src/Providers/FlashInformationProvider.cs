/*
 * Builds a flash information model on every read by asking the XD and SD limit providers for their
 * current values, logs the model at trace level and returns it. Nothing is stored between reads,
 * so how fresh the values are depends entirely on the injected limit providers.
 */
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;

public class FlashInformationProvider : IFlashInformationProvider
{
    private readonly ILogger<FlashInformationProvider> _logger;

    private readonly ISdLimitProvider _sdLimitProvider;
    private readonly IXdLimitProvider _xdLimitProvider;

    public FlashInformationProvider(
        IXdLimitProvider xdLimitProvider,
        ISdLimitProvider sdLimitProvider,
        ILogger<FlashInformationProvider> logger)
    {
        _xdLimitProvider = xdLimitProvider;
        _sdLimitProvider = sdLimitProvider;

        // A null logger is replaced by a no-op logger, so the trace call below never needs a null
        // check.
        _logger = logger ?? NullLogger<FlashInformationProvider>.Instance;
    }

    public FlashInformationModel Value => GetFlashInformationFromProviders();

    private FlashInformationModel GetFlashInformationFromProviders()
    {
        // XD is read before SD; either limit may be null, and the model carries that null through
        // unchanged.
        var flashInformation = new FlashInformationModel
        {
            XdLimit = _xdLimitProvider.Value,
            SdLimit = _sdLimitProvider.Value
        };

        _logger.LogTrace("{Provider} return {FlashInformation}", nameof(FlashInformationProvider), flashInformation);

        return flashInformation;
    }
}
