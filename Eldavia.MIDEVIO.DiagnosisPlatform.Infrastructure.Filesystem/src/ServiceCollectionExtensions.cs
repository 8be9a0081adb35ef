/*
 * Registers the three services as singletons, binding IFile, IPath and IDirectory to Thinktecture
 * adapters over System.IO so that FileSystemService can be resolved with them.
 */
using System.Diagnostics.CodeAnalysis;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Thinktecture.IO;
using Thinktecture.IO.Adapters;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem
{
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        public static void AddFilesystemServices(this IServiceCollection services)
        {
            services.AddSingleton<IFile, FileAdapter>();
            services.AddSingleton<IPath, PathAdapter>();
            services.AddSingleton<IDirectory, DirectoryAdapter>();
            services.AddSingleton<IFileSystemService, FileSystemService>();
            services.AddSingleton<IJsonParser, JsonParser>();
            services.AddSingleton<IXmlParser, XmlParser>();
        }
    }
}
