// Stand-in of the Windows host, for machines without Windows: opens the hives of the in-memory
// registry built from the host data file, in place of Microsoft.Win32.RegistryKey.OpenBaseKey.
// The view is ignored: the host data names WOW6432Node keys by their full path.
using DotNetWrappers.Microsoft.Win32;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;

namespace WindowsHost;

internal sealed class HostRegistryKeyGlobals : IRegistryKeyGlobals
{
    private readonly HostData _hostData;

    public HostRegistryKeyGlobals(HostData hostData)
    {
        _hostData = hostData;
    }

    public DotNetWrappers.Microsoft.Win32.IRegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view)
        => new HostRegistryKey(_hostData, _hostData.GetHive(hKey), writable: true);
}
