/*
 * Record of four init-only contact strings; any not set stays null.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Rest.Options;

public record ContactInformation
{
    public string ContactEmail { get; init; }

    public string ContactName { get; init; }
    
    /// <summary>
    /// Kept as a plain string; the Swagger installer parses it as a URI for the contact entry.
    /// </summary>
    public string ContactUrl { get; init; }

    public string TermsOfServiceUrl { get; init; }
}
