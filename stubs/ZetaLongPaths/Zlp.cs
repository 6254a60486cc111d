// Stand-in for ZetaLongPaths (ZlpFileInfo, ZlpDirectoryInfo, ZlpIOHelper): the same file and
// folder operations, handed on to System.IO, which takes long paths on this runtime.
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32.SafeHandles;

namespace ZetaLongPaths.Native
{
    [Flags]
    public enum FileAccess : uint { GenericRead = 0x80000000, GenericWrite = 0x40000000, GenericAll = 0x10000000 }

    [Flags]
    public enum FileShare : uint { None = 0, Read = 1, Write = 2, Delete = 4 }

    public enum CreationDisposition : uint { New = 1, CreateAlways = 2, OpenExisting = 3, OpenAlways = 4, TruncateExisting = 5 }
}

namespace ZetaLongPaths
{
    using ZetaLongPaths.Native;

    public class ZlpFileInfo
    {
        readonly FileInfo info;

        public ZlpFileInfo(string path) { info = new FileInfo(path); }

        public ZlpFileInfo(ZlpFileInfo other) : this(other.FullName) { }

        public string FullName { get { return info.FullName; } }
        public string Name { get { return info.Name; } }
        public string Extension { get { return info.Extension; } }
        public string DirectoryName { get { return info.DirectoryName; } }
        public ZlpDirectoryInfo Directory { get { return new ZlpDirectoryInfo(info.DirectoryName); } }
        public bool Exists { get { info.Refresh(); return info.Exists; } }
        public long Length { get { info.Refresh(); return info.Length; } }
        public DateTime LastWriteTime { get { info.Refresh(); return info.LastWriteTime; } set { info.LastWriteTime = value; } }

        public bool IsReadOnly
        {
            get { info.Refresh(); return info.IsReadOnly; }
            set { if (info.Exists) info.IsReadOnly = value; }
        }

        public void CopyTo(string destinationFilePath, bool overwriteExisting) { info.CopyTo(destinationFilePath, overwriteExisting); }

        public void CopyTo(ZlpFileInfo destination, bool overwriteExisting) { CopyTo(destination.FullName, overwriteExisting); }

        public void Delete() { if (info.Exists) info.Delete(); }

        public override string ToString() { return FullName; }
    }

    public class ZlpDirectoryInfo
    {
        readonly DirectoryInfo info;

        public ZlpDirectoryInfo(string path) { info = new DirectoryInfo(path); }

        public string FullName { get { return info.FullName; } }
        public string Name { get { return info.Name; } }
        public bool Exists { get { info.Refresh(); return info.Exists; } }

        public ZlpFileInfo[] GetFiles() { return info.GetFiles().Select(f => new ZlpFileInfo(f.FullName)).ToArray(); }

        public ZlpDirectoryInfo[] GetDirectories() { return info.GetDirectories().Select(d => new ZlpDirectoryInfo(d.FullName)).ToArray(); }

        public void Create() { info.Create(); }

        public void Delete(bool recursive) { if (Exists) info.Delete(recursive); }

        public override string ToString() { return FullName; }
    }

    public static class ZlpIOHelper
    {
        /// <summary>Opens the file as CreateFile would; the handle outlives the FileStream that opened it.</summary>
        public static SafeFileHandle CreateFileHandle(string filePath, CreationDisposition creationDisposition,
            Native.FileAccess fileAccess, Native.FileShare fileShare, bool useAsync = false)
        {
            FileMode mode;
            switch (creationDisposition)
            {
                case CreationDisposition.New: mode = FileMode.CreateNew; break;
                case CreationDisposition.CreateAlways: mode = FileMode.Create; break;
                case CreationDisposition.OpenExisting: mode = FileMode.Open; break;
                case CreationDisposition.TruncateExisting: mode = FileMode.Truncate; break;
                default: mode = FileMode.OpenOrCreate; break;
            }
            System.IO.FileAccess access = (fileAccess & Native.FileAccess.GenericAll) != 0 ? System.IO.FileAccess.ReadWrite
                : (fileAccess & Native.FileAccess.GenericWrite) != 0
                    ? ((fileAccess & Native.FileAccess.GenericRead) != 0 ? System.IO.FileAccess.ReadWrite : System.IO.FileAccess.Write)
                    : System.IO.FileAccess.Read;
            var stream = new FileStream(filePath, mode, access, (System.IO.FileShare)(int)fileShare, 4096, useAsync);
            GC.SuppressFinalize(stream);
            return stream.SafeFileHandle;
        }

        public static void SetFileLastWriteTime(string filePath, DateTime date) { File.SetLastWriteTime(filePath, date); }

        public static void DeleteDirectory(string folderPath, bool recursive)
        {
            if (Directory.Exists(folderPath)) Directory.Delete(folderPath, recursive);
        }

        public static bool FileExists(string filePath) { return File.Exists(filePath); }

        public static bool DirectoryExists(string folderPath) { return Directory.Exists(folderPath); }
    }
}
