using System.Text;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Enumerations;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Services.OemInformation.Contracts.Checksum.Exceptions;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.WindowsManagementInstrumentation.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// The BIOS OEM string: its fields, and its rejection when the length or the checksum is wrong.
/// </summary>
public class OemInformationTests
{
    // BIOS version, system number, country, language, Wi-Fi, VCI Wi-Fi, time zone.
    private const string Payload = "1" + "123456" + "DE" + "de" + "1" + "0" + "W. Europe";

    private sealed class Wmi(string[]? oemStrings) : IWmiService
    {
        public T PropertyQuery<T>(string wmiClass, string wmiProperty) =>
            (wmiClass, wmiProperty) == ("Win32_ComputerSystem", "OEMStringArray") ? (T)(object)oemStrings! : throw new NotSupportedException();

        public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition, string scope) => throw new NotSupportedException();
        public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty, string condition) => throw new NotSupportedException();
        public IWmiProperty PropertyQuery(string wmiClass, string wmiProperty) => throw new NotSupportedException();
        public T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition, string scope) => throw new NotSupportedException();
        public T PropertyQuery<T>(string wmiClass, string wmiProperty, string condition) => throw new NotSupportedException();
        public IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition, string scope) => throw new NotSupportedException();
        public IWmiClassCollection Query(string wmiClass, string[] wmiProperties, string condition) => throw new NotSupportedException();
        public IWmiClassCollection Query(string wmiClass, string[] wmiProperties) => throw new NotSupportedException();
        public IWmiClassCollection Query(string wmiClass) => throw new NotSupportedException();
    }

    private static ServiceProvider Build(string[]? oemStrings)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddSingleton<IWmiService>(new Wmi(oemStrings));
        services.AddOemInformationServices();
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Appends the two check bytes, as hex, that bring both Fletcher sums of payload and check bytes to zero.
    /// </summary>
    private static string WithChecksum(string payload)
    {
        int sum1 = 0, sum2 = 0;
        foreach (var b in Encoding.ASCII.GetBytes(payload))
        {
            sum1 = (sum1 + b) % 255;
            sum2 = (sum2 + sum1) % 255;
        }

        var check1 = 255 - ((sum1 + sum2) % 255);
        var check2 = 255 - ((sum1 + check1) % 255);
        return $"{payload}{check1:X2}{check2:X2}";
    }

    [Fact]
    public void OemString_WithValidChecksum_GivesItsFields()
    {
        using var provider = Build([WithChecksum(Payload), "other"]);
        var oem = provider.GetRequiredService<IOemInformationService>();

        Assert.Equal(
            ("1", "123456", "DE", "de", (bool?)true, (bool?)false, "W. Europe"),
            (oem.BiosVersion, oem.SystemNumber, oem.Country, oem.Language, oem.WifiEnabled, oem.VciWifiEnabled, oem.TimeZone));
    }

    [Fact]
    public void OemString_WithWrongChecksumOrLengthOrMissing_GivesNoFields()
    {
        var valid = WithChecksum(Payload);
        var cases = new[]
        {
            new[] { "2" + valid[1..] },
            new[] { valid[..^4] + (valid[^4..] == "0000" ? "0101" : "0000") },
            new[] { valid + "00" },
            Array.Empty<string>(),
            null,
        };

        foreach (var oemStrings in cases)
        {
            using var provider = Build(oemStrings);
            var oem = provider.GetRequiredService<IOemInformationService>();

            Assert.Null(oem.SystemNumber);
            Assert.Null(oem.Country);
            Assert.Null(oem.WifiEnabled);
        }
    }

    [Fact]
    public void Checksum_ValidatesFletcher16AndRejectsUnknownAlgorithms()
    {
        using var provider = Build(null);
        var checksum = provider.GetRequiredService<IChecksumService>();
        var data = Encoding.ASCII.GetBytes("abcde");

        Assert.True(checksum.Validate(data, [0xC8, 0xF0], ChecksumAlgorithm.Fletcher16));
        Assert.False(checksum.Validate(data, [0xF0, 0xC8], ChecksumAlgorithm.Fletcher16));
        Assert.Throws<ChecksumServiceException>(() => checksum.Validate(data, [0xC8, 0xF0], ChecksumAlgorithm.Unknown));
    }
}
