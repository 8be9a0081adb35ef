using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Application.ReleaseInformation.Providers;

public partial class InstalledAddonsProvider
{
    private static readonly string _allFilesSearchPattern = "*";

    /// <summary>
    /// Gets the add-on numbers of the files under the directory of the installed add-ons.
    /// </summary>
    /// <returns>The add-on numbers, each once.</returns>
    private IReadOnlyCollection<string> GetInstalledAddOnsFromDirectory()
    {
        var directory = _providerConfiguration.Value.InstalledAddOnsDirectorypath;
        try
        {
            return _fileSystemService.EnumerateFiles(directory, _allFilesSearchPattern, SearchOption.AllDirectories)
                .Select(GetAddOnNumber)
                .OfType<string>()
                .Distinct()
                .ToList();
        }
        catch (FileSystemServiceException e)
        {
            _logger.LogError(e, "Error while reading installed addons from directory {InstalledAddOnsDirectorypath}", directory);
        }

        return Array.Empty<string>();
    }
}
