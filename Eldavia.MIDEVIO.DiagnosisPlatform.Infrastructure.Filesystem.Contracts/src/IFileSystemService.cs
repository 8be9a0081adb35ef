namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts
{
    /// <summary>
    /// Reads and writes files and directories.
    /// </summary>
    public interface IFileSystemService
    {
        string CombinePath(params string[] paths);

        bool CreateDirectory(string path);

        bool DirectoryExists(string path);

        IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption);

        bool FileExist(string file);

        string GetDirectoryName(string path);

        string GetFileName(string path);

        string ReadAllText(string path);

        /// <summary>
        /// Reads one line of a file.
        /// </summary>
        /// <param name="path">The path of the file.</param>
        /// <param name="lineIndex">The number of the line, the first being 1.</param>
        /// <returns>The line, or null when the file has fewer lines.</returns>
        string ReadLineFromFile(string path, int lineIndex);

        void WriteAllText(string path, string content);
    }
}
