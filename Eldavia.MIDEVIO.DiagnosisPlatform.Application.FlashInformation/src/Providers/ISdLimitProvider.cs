using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Shared.Contracts;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Providers;

/// <summary>
/// Provider of the DAS (SD) flash limit.
/// </summary>
public interface ISdLimitProvider : IProvider<int?>
{
}
