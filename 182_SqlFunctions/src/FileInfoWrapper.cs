/*
 * Wraps a path in a FileInfo and answers questions about it without letting exceptions escape. An
 * empty or rejected path leaves fileInfo null, and each query then falls back to an empty name,
 * false, zero or the raw path. Exists and Delete accept either a file or a directory, using
 * DirectoryExists for the directory case. OpenStream is a static helper that uses no instance
 * state.
 */
namespace SqlFunctions
{
    using System;
    using System.IO;

    internal sealed class FileInfoWrapper
    {
        private FileInfo fileInfo;
        private string path;
        private FileNotFoundException notFoundException = null;

        /// <summary>
        /// Any exception from the FileInfo constructor is swallowed and leaves fileInfo null, which
        /// is the same state an empty path produces.
        /// </summary>
        internal FileInfoWrapper(string path)
        {
            this.path = path;
            if (path.Equals(""))
            {
                this.fileInfo = null;
            }
            else
            {
                try
                {
                    this.fileInfo = new FileInfo(path);
                }
                catch (Exception)
                {
                    this.fileInfo = null;
                }
            }
            this.notFoundException = new FileNotFoundException("File " + path + " not found.");
        }

        internal string GetFileName()
        {
            if (this.fileInfo == null)
            {
                return "";
            }
            return this.fileInfo.Name;
        }

        internal bool Exists()
        {
            if (this.fileInfo == null)
            {
                return false;
            }
            // FileInfo.Exists is false for a directory, so the second check lets a directory path
            // count as existing.
            return (this.fileInfo.Exists || this.DirectoryExists());
        }

        /// <summary>
        /// Returns false on any failure. With a null fileInfo, the call to fileInfo.Delete raises
        /// NullReferenceException, which is caught. Directory.Delete without recursion fails on a
        /// directory that is not empty.
        /// </summary>
        internal bool Delete()
        {
            bool flag;
            try
            {
                if (this.DirectoryExists())
                {
                    Directory.Delete(this.fileInfo.FullName);
                }
                else
                {
                    this.fileInfo.Delete();
                }
                flag = true;
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Yields 0 when fileInfo is null, when the file is missing or when the path is a
        /// directory, because reading FileInfo.Length throws in each of these cases.
        /// </summary>
        internal long FileLength()
        {
            long length;
            try
            {
                length = this.fileInfo.Length;
            }
            catch (Exception)
            {
                length = 0L;
            }
            return length;
        }

        internal string GetFullPath()
        {
            if (this.fileInfo != null)
            {
                return this.fileInfo.FullName;
            }
            return this.path;
        }

        internal bool DirectoryExists()
        {
            if (this.fileInfo == null)
            {
                return false;
            }
            return Directory.Exists(this.fileInfo.FullName);
        }

        /// <summary>
        /// A path with an extension is taken as a file, so only its parent directory is created. A
        /// path without one, such as logs/archive, is created as a directory itself.
        /// </summary>
        internal bool CreateParentDirectory()
        {
            string fullPath;
            try
            {
                fullPath = this.fileInfo.FullName;
                if (Path.HasExtension(this.fileInfo.FullName))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(this.fileInfo.FullName));
                }
                else
                {
                    Directory.CreateDirectory(Path.GetFullPath(this.fileInfo.FullName));
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        internal static Stream OpenStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Stream stream = new FileStream(path, mode, access, share);
            return stream;
        }
    }
}
