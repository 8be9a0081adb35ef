/*
 * Wraps file, path and directory operations behind IFileSystemService by delegating to the
 * injected Thinktecture IFile, IPath and IDirectory abstractions. Most members turn a null path
 * into a neutral result instead of calling the adapters: false, an empty sequence, null, or no
 * write. Errors from the underlying calls are logged and rethrown as FileSystemServiceException.
 * The pass-through members do no checking or wrapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts;
using Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem.Contracts.Exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Thinktecture.IO;

namespace Eldavia.MIDEVIO.DiagnosisPlatform.Infrastructure.Filesystem
{
    public class FileSystemService : IFileSystemService
    {
        private readonly IDirectory _directory;
        private readonly IFile _file;
        private readonly ILogger<FileSystemService> _logger;
        private readonly IPath _path;

        public FileSystemService(
            IFile file,
            IPath path,
            IDirectory directory,
            ILogger<FileSystemService> logger)
        {
            _file = file;
            _path = path;
            _directory = directory;
            // A missing logger is replaced by the no-op NullLogger, so every logging call below
            // can run without a null check.
            _logger = logger ?? NullLogger<FileSystemService>.Instance;
        }

        public string CombinePath(params string[] paths)
        {
            try
            {
                // Only argument errors are translated, and the new exception carries no inner
                // exception, so the original detail is kept only in the log entry.
                return _path.Combine(paths);
            }
            catch (Exception e) when (e is ArgumentException or ArgumentNullException)
            {
                _logger.LogError(e, "Error combining path arguments '{Arguments}'.", paths);
                throw new FileSystemServiceException($"Error while combining path arguments '{paths}'.");
            }
        }

        public bool CreateDirectory(string path)
        {
            if (path is null) return false;
            // Returns whether the directory exists after the create call, which also succeeds when
            // the directory was already there; a null path returns false without touching the file
            // system.
            return _directory.CreateDirectory(path).Exists;
        }

        public bool DirectoryExists(string path)
        {
            if (path is null) return false;
            return _directory.Exists(path);
        }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption)
        {
            try
            {
                // A null path yields an empty sequence rather than an exception; otherwise the
                // adapter's sequence is returned as is, and the catch covers only what this call
                // itself raises.
                return path is not null ? _directory.EnumerateFiles(path, searchPattern, searchOption) : [];
            }
            catch (Exception e) when (e is ArgumentException or
                                          ArgumentNullException or
                                          ArgumentOutOfRangeException or
                                          DirectoryNotFoundException or
                                          IOException or
                                          PathTooLongException or
                                          SecurityException or
                                          UnauthorizedAccessException)
            {
                _logger.LogError(e,
                    "Error enumerate files of path '{Path}' with pattern '{SearchPattern}' and options '{SearchOption}'.",
                    path, searchPattern, searchOption);
                throw new FileSystemServiceException($"Error enumerate files of path '{path}' with pattern '{searchPattern}' and options '{searchOption}'.",
                    e);
            }
        }

        public bool FileExist(string file)
        {
            // This and the two path helpers below do no null handling or wrapping: whatever the
            // adapter returns or throws reaches the caller directly.
            return _file.Exists(file);
        }

        public string GetDirectoryName(string path)
        {
            return _path.GetDirectoryName(path);
        }

        public string GetFileName(string path)
        {
            return _path.GetFileName(path);
        }

        public string ReadAllText(string path)
        {
            try
            {
                // A null path returns null; read failures are logged and rethrown with the
                // original as inner exception.
                return path is not null ? _file.ReadAllText(path) : null;
            }
            catch (Exception e) when (e is ArgumentException or
                                          ArgumentNullException or
                                          PathTooLongException or
                                          DirectoryNotFoundException or
                                          IOException or
                                          UnauthorizedAccessException or
                                          FileNotFoundException or
                                          NotSupportedException or
                                          SecurityException)
            {
                _logger.LogError(e,
                    "Error reading all lines from file '{FilePath}'.",
                    path);
                throw new FileSystemServiceException($"Error while trying to read text from file '{path}'.", e);
            }
        }

        public string ReadLineFromFile(string path, int index)
        {
            _logger.LogTrace(
                "Method '{MethodName}' with parameter path '{ParameterPath}' and index '{ParameterIndex}'.",
                nameof(ReadLineFromFile), path, index);
            if (path is null) return null;
            try
            {
                // The whole file is read once just to count its lines, then read again lazily to
                // fetch the line. If the adapter returned null, lineCount is null and both
                // comparisons on the next line are false.
                var lineCount = _file.ReadAllLines(path)?.Length;
                _logger.LogTrace("Line count of '{Path}' is '{LineCount}'.", path, lineCount);
                // The index is 1-based. For a three-line file, index 3 passes this check and
                // Skip(2) yields the third line, while index 4 returns null. An empty file always
                // returns null.
                if (lineCount is 0 || lineCount < index) return null;
                if (index == 1) return _file.ReadLines(path).First();
                if (index > 1) return _file.ReadLines(path).Skip(index - 1).First();
                // Reached only for an index of 0 or less; this exception type is not in the filter
                // below, so it propagates unlogged and unwrapped.
                throw new FileSystemServiceException($"Invalid index number of '{index}'.");
            }
            catch (Exception e) when (e is ArgumentException or
                                          ArgumentNullException or
                                          PathTooLongException or
                                          DirectoryNotFoundException or
                                          IOException or
                                          UnauthorizedAccessException or
                                          FileNotFoundException or
                                          NotSupportedException or
                                          SecurityException)
            {
                _logger.LogError(e,
                    "Error reading lines from file '{FilePath}'.",
                    path);
                throw new FileSystemServiceException($"Error while trying to line from file '{path}'.", e);
            }
        }

        public void WriteAllText(string path, string content)
        {
            // A null path or null content is silently ignored, so the caller gets no sign that
            // nothing was written.
            if (path is null || content is null) return;
            try
            {
                _file.WriteAllText(path, content);
            }
            catch (Exception e) when (e is ArgumentException or
                                          ArgumentNullException or
                                          PathTooLongException or
                                          DirectoryNotFoundException or
                                          IOException or
                                          UnauthorizedAccessException or
                                          FileNotFoundException or
                                          NotSupportedException or
                                          SecurityException)
            {
                // The full content appears in both the log entry and the exception message.
                _logger.LogError(e, "Error writing file with text '{Content}' to '{FilePath}'.", content, path);
                throw new FileSystemServiceException($"Error writing file with text '{content}' to '{path}'.", e);
            }
        }
    }
}
