/*
 * Init-only options carrying two file paths as plain strings; nothing here validates them.
 */
namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ProxySettings.Options
{
    public class ProxySettingsProviderOptions
    {
        public string LastKnownProxySettingsFilepath { get; init; }
        public string ProxyCredentialsFilepath { get; init; }
    }
}
