/*
 * Holds two optional flash limits that the limit providers return when the product uses the
 * Microsoft installer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.FlashInformation.Options;

[ExcludeFromCodeCoverage(Justification = "No logic to test.")]
public class FlashInformationProviderOptions
{
    public int? SdFlashLimitInMegaBytes { get; init; }
    public int? XdFlashLimitInMegaBytes { get; init; }
}
