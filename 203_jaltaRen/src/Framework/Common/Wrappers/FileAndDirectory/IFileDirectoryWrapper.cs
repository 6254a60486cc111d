/*
 * Read-only views of a file's length and directory name, and of a directory's full path and UTC
 * creation time.
 */
using System;

namespace jaltaRen.Framework.Common.Wrappers.FileAndDirectory
{
    public interface IFileInfoWrapper
    {
        long Length { get; }
        string DirectoryName { get; }
    }

    public interface IDirectoryInfoWrapper
    {
        DateTime CreationTimeUtc { get; }
        string FullName { get; }
    }
}
