using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Hpsk.Contracts.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Infrastructure;

public class StartkeyServiceTests
{
    private static IStartkeyService Create(string libraryDirectory)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddHpskServices(options => options.PathToNativeLibraryDirectory = libraryDirectory);
        return services.BuildServiceProvider().GetRequiredService<IStartkeyService>();
    }

    [Fact]
    public void Without_the_native_library_every_call_reads_as_no_usable_licence()
    {
        // A directory without the library, on a machine without kernel32: nothing can be loaded.
        var service = Create(Directory.CreateTempSubdirectory().FullName);

        var access = Assert.Throws<LicenseAccessException>(() => service.GetHardwareId());
        Assert.IsType<BRIVARIA.exceptions.LicenseAccessException>(access.InnerException);
        Assert.Throws<LicenseAccessException>(() => service.CheckLicense("LICENSE"));
        Assert.Throws<LicenseAccessException>(() => service.GetInDiaAppId());
        Assert.Throws<LicenseAccessException>(() => service.GetWisnetSdAppId());
        Assert.Throws<LicenseAccessException>(() => service.GetOldHardwareId(1));
        Assert.Throws<LicenseAccessException>(() => service.RemoveFormat("LICENSE"));

        // The licence reads wrap it as an invalid licence; both are InvalidLicenseException.
        var invalid = Assert.Throws<InvalidLicenseException>(() => service.ReadLicense(1));
        Assert.IsType<BRIVARIA.exceptions.LicenseAccessException>(invalid.InnerException);
        Assert.Throws<InvalidLicenseException>(() => service.ReadLicenseWithoutCheck(1));
        Assert.Throws<InvalidLicenseException>(() => service.ReadLicenseString(1));
        Assert.Throws<InvalidLicenseException>(() => service.ReadOldLicenseString(1));
        Assert.Throws<InvalidLicenseException>(() => service.ValidateLicense("LICENSE"));
        Assert.Throws<InvalidLicenseException>(() => service.StoreLicense("LICENSE"));
        Assert.Throws<InvalidLicenseException>(() => service.GetLicenseStartDate("LICENSE"));
        Assert.Throws<InvalidLicenseException>(() => service.GetLicenseAuthorizationBits("LICENSE"));
        Assert.Throws<InvalidLicenseException>(() => service.RemoveLicense(null!));
        Assert.IsAssignableFrom<InvalidLicenseException>(access);
        Assert.False(typeof(InvalidLicenseException).IsAssignableFrom(typeof(InvalidHardwareException)));
    }

    [Fact]
    public void A_missing_library_directory_reads_as_an_unreachable_library()
    {
        var service = Create(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        var access = Assert.Throws<LicenseAccessException>(() => service.GetHardwareId());
        Assert.IsType<BRIVARIA.exceptions.PathNotExistsException>(access.InnerException!.InnerException);
    }
}
