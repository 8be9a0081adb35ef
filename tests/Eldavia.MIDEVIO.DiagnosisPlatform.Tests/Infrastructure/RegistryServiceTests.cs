using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Registry.Contracts.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using WindowsHost;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Infrastructure;

public class RegistryServiceTests
{
    private const string HostData = """
        {
          "registry": {
            "HKEY_LOCAL_MACHINE\\SOFTWARE\\Vendor\\App": { "Name": "Pad", "Count": 7, "Nation": "94", "Text": "abc", "Blob": [1, 2, 255], "On": 1 },
            "HKEY_LOCAL_MACHINE\\SOFTWARE\\Vendor\\App\\Modules\\A": { "": "Module A" },
            "HKEY_LOCAL_MACHINE\\SYSTEM\\Radio": { "": 1 },
            "HKEY_USERS\\S-1-5-21-1\\Software\\Settings": { "Proxy": "proxy:8080" }
          }
        }
        """;

    private static IRegistryService Create()
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, HostData);

        var services = new ServiceCollection().AddLogging();
        services.AddRegistryServices();
        services.AddWindowsHostStandIn(file);
        return services.BuildServiceProvider().GetRequiredService<IRegistryService>();
    }

    [Fact]
    public void Paths_name_a_hive_then_the_key_and_after_a_colon_the_value()
    {
        var service = Create();

        Assert.Equal("Pad", service.GetValueFromRegistryKey<string>(@"HKEY_LOCAL_MACHINE\SOFTWARE\Vendor\App:Name"));
        Assert.Equal("Pad", service.GetValueFromRegistryKey<string>(@"hklm\software\vendor\app:name"));
        Assert.Equal("Pad", service.GetValueFromRegistryKey<string>("HKLM/SOFTWARE/Vendor/App:Name"));
        Assert.Equal("proxy:8080", service.GetValueFromRegistryKey<string>(@"HKU\S-1-5-21-1\Software\Settings:Proxy"));

        // No colon, two colons, an unknown hive, an empty part, a missing key or value: no value.
        Assert.Null(service.GetValueFromRegistryKey<string>(@"HKLM\SOFTWARE\Vendor\App\Name"));
        Assert.Null(service.GetValueFromRegistryKey<string>(@"HKLM\SOFTWARE\Vendor\App:Name:Pad"));
        Assert.Null(service.GetValueFromRegistryKey<string>(@"HKXX\SOFTWARE\Vendor\App:Name"));
        Assert.Null(service.GetValueFromRegistryKey<string>(@"HKLM\SOFTWARE\\Vendor\App:Name"));
        Assert.Null(service.GetValueFromRegistryKey<string>(@"HKLM\SOFTWARE\Other:Name"));
        Assert.Null(service.GetValueFromRegistryKey<string>(@"HKLM\SOFTWARE\Vendor\App:Missing"));

        Assert.Throws<ArgumentException>(() => service.Open(@"HKXX\SOFTWARE", false));
        Assert.Throws<ArgumentException>(() => service.Open(@"HKLM\SOFTWARE\", false));
        Assert.Null(service.Open(@"HKLM\SOFTWARE\Other", false));

        using var hive = service.Open("HKLM", false);
        Assert.Equal(["SOFTWARE", "SYSTEM"], hive!.GetRegistrySubKeyNames().Order());
    }

    [Fact]
    public void Values_are_converted_to_the_asked_type_and_missing_ones_give_the_default()
    {
        var service = Create();
        const string key = @"HKLM\SOFTWARE\Vendor\App";

        Assert.Equal(7, service.GetValueFromRegistryKey<int?>($"{key}:Count"));
        Assert.Equal(94, service.GetValueFromRegistryKey<int?>($"{key}:Nation"));
        Assert.True(service.GetValueFromRegistryKey<bool>($"{key}:On"));
        Assert.Equal(new byte[] { 1, 2, 255 }, service.GetValueFromRegistryKey<byte[]>($"{key}:Blob"));

        Assert.Null(service.GetValueFromRegistryKey<int?>($"{key}:Missing"));
        Assert.Equal(0, service.GetValueFromRegistryKey<int>($"{key}:Missing"));
        Assert.Null(service.GetValueFromRegistryKey<int?>($"{key}:Text"));

        Assert.Equal(1, service.GetDefaultValueFromRegistryKey<int?>(@"HKLM\SYSTEM\Radio"));
        Assert.Null(service.GetDefaultValueFromRegistryKey<int?>(@"HKLM\SYSTEM\Missing"));

        using var modules = service.Open($@"{key}\Modules", false);
        using var module = modules!.OpenSubKey("A");
        Assert.Equal("Module A", module!.GetDefaultRegistryValue<string>());
        Assert.True(service.Open(key, false)!.ExistsRegistryValue("Count"));
        Assert.True(service.Open(key, false)!.ExistsRegistryValue("count"));
        Assert.Throws<RegistryServiceException>(() => service.Open(key, false)!.GetRegistryValue<int>("Text"));
    }

    [Fact]
    public void Values_are_written_through_a_key_opened_writable_only()
    {
        var service = Create();
        const string key = @"HKU\S-1-5-21-1\Software\Settings";

        using (var writable = service.Open(key, true))
        {
            service.SetRegistryValue(writable!, "Port", 3128);
            service.SetRegistryValue(writable!, "Proxy", "other:3128", RegistryValueKind.String);
            service.SetRegistryValue(writable!, "Enable", "1", RegistryValueKind.DWord);
        }

        Assert.Equal(3128, service.GetValueFromRegistryKey<int?>($"{key}:Port"));
        Assert.Equal("other:3128", service.GetValueFromRegistryKey<string>($"{key}:Proxy"));
        Assert.Equal(1, service.GetValueFromRegistryKey<int?>($"{key}:Enable"));

        using var readOnly = service.Open(key, false);
        Assert.Throws<RegistryServiceException>(() => service.SetRegistryValue(readOnly!, "Port", 1));
        using var writableAgain = service.Open(key, true);
        Assert.Throws<RegistryServiceException>(() => service.SetRegistryValue(writableAgain!, "Port", "x", RegistryValueKind.DWord));
    }
}
