/*
 * Settings for the startkey service, giving the directory that holds its native library.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Options;

[ExcludeFromCodeCoverage]
public class StartkeyServiceOptions
{
    public string PathToNativeLibraryDirectory { get; set; }
}
