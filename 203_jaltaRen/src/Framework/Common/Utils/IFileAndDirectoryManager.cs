/*
 * Puts file-system work behind an interface: existence checks, listing with search patterns,
 * create, copy, move and delete for files and directories, path-name helpers, FileInfo and
 * DirectoryInfo wrappers, and network share creation and removal.
 */
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Wrappers.FileAndDirectory;

namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// Interface used to wrap the FileAndDirectoryManager class
    /// </summary>
    public interface IFileAndDirectoryManager
    {        
        bool DirectoryExists(string path);
        IEnumerable<string> GetDirectories(string path, string pattern, SearchOption searchOption);
        void CreateDirectory(string path);
        IEnumerable<string> GetFiles(string path, string pattern, SearchOption searchOption);
        /// <summary>
        /// This overload takes only a path, with no pattern or search option.
        /// </summary>
        IEnumerable<string> GetFiles(string path);
        bool FileExists(string pathToFile);
        void SetAttributes(string pathToFile, FileAttributes fileAttributes);
        /// <summary>
        /// Copy takes an overwrite flag; Move does not.
        /// </summary>
        void Copy(string sourceFile, string destinationFile, bool overwrite);
        void Move(string sourceFile, string destinationFile);
        void MoveDirectory(string sourceFile, string destinationFile);
        void DeleteFile(string pathToFile);
        void DeleteDirectory(string pathToDirectory, bool recursive);
        string GetParentDirectoryName(string pathToDirectory);
        string GetContainingFolder(string pathToFile);
        string GetTempPath();
        string GetFilenameWithoutExtension(string pathToFile);
        string GetFileName(string pathToFile);
        string GetRandomFileName();
        jaltaRen.Framework.Common.Wrappers.FileAndDirectory.IFileInfoWrapper GetFileInfo(string path);
        jaltaRen.Framework.Common.Wrappers.FileAndDirectory.IDirectoryInfoWrapper GetDirectoryInfo(string path);       
        /// <summary>
        /// CreateShare and RemoveShare return a uint status code; Everyone gets full access only
        /// when giveEveryoneFullAccess is true.
        /// </summary>
        uint CreateShare(string shareName, string pathToShare, bool giveEveryoneFullAccess = false);
        uint RemoveShare(string shareName);
    }
}
