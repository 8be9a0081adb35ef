using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Tests.Infrastructure;

public class FileSystemServiceTests
{
    private static IFileSystemService Create()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddFilesystemServices();
        return services.BuildServiceProvider().GetRequiredService<IFileSystemService>();
    }

    [Fact]
    public void ReadLineFromFile_counts_lines_from_one()
    {
        var file = Path.GetTempFileName();
        File.WriteAllLines(file, ["first", "second"]);
        var service = Create();

        Assert.Equal("first", service.ReadLineFromFile(path: file, lineIndex: 1));
        Assert.Equal("second", service.ReadLineFromFile(path: file, lineIndex: 2));
        Assert.Null(service.ReadLineFromFile(path: file, lineIndex: 3));
        Assert.Throws<FileSystemServiceException>(() => service.ReadLineFromFile(path: file, lineIndex: 0));
        Assert.Throws<FileSystemServiceException>(() => service.ReadLineFromFile(path: file + ".missing", lineIndex: 1));
    }
}
