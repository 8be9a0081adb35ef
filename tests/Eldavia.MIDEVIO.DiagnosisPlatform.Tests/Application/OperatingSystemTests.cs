using Eldavia.MIDEVIO.DiagnosisPlatform.Application.Caching;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Application.OperatingSystem.Providers;
using Eldavia.MIDEVIO.DiagnosisPlatform.Domain.Enumerations;
using Microsoft.Extensions.DependencyInjection;
using Thinktecture;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Application;

/// <summary>
/// Windows type from the version the environment reports.
/// </summary>
public class OperatingSystemTests
{
    private sealed class FixedEnvironment(Version version) : IEnvironment
    {
        public string MachineName => "host";

        public OperatingSystem OSVersion { get; } = new(PlatformID.Win32NT, version);
    }

    [Fact]
    public void WindowsType_FollowsTheOperatingSystemVersion()
    {
        var cases = new (Version Version, OperatingSystemType Expected)[]
        {
            (new(10, 0, 22631), OperatingSystemType.Windows_11),
            (new(10, 0, 19045), OperatingSystemType.Windows_10),
            (new(6, 3, 9600), OperatingSystemType.Windows_8_1),
            (new(6, 2, 9200), OperatingSystemType.Windows_8),
            (new(6, 1, 7601), OperatingSystemType.Unkown),
        };

        foreach (var (version, expected) in cases)
        {
            var services = new ServiceCollection().AddLogging();
            services.AddCachingServices();
            services.AddOperatingSystemServices();
            services.AddSingleton<IEnvironment>(new FixedEnvironment(version));
            using var provider = services.BuildServiceProvider();

            Assert.Equal(expected, provider.GetRequiredService<IWindowsTypeProvider>().Value);
        }
    }
}
