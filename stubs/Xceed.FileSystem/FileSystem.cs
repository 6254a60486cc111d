// Stand-in for Xceed FileSystem: the file items the callers open (a file on disk, or an entry
// of a zip archive from Xceed.Zip) with their name, size, time and a read stream.
using System;
using System.IO;

namespace Xceed.FileSystem
{
    /// <summary>A file item: its name, length, last write time and contents.</summary>
    public abstract class AbstractFile
    {
        public abstract string Name { get; }
        public abstract long Size { get; }
        public abstract DateTime LastWriteDateTime { get; }
        public abstract Stream OpenRead();
    }

    /// <summary>A file on disk.</summary>
    /// <summary>A folder whose files can be listed (an archive is one).</summary>
    public abstract class AbstractFolder
    {
        public abstract AbstractFile[] GetFiles(bool recursive, params object[] filters);
    }

    public class DiskFile : AbstractFile
    {
        private readonly FileInfo m_info;

        public DiskFile(string fullName)
        {
            m_info = new FileInfo(fullName);
        }

        public string FullName { get { return m_info.FullName; } }
        public bool Exists { get { m_info.Refresh(); return m_info.Exists; } }
        public override string Name { get { return m_info.Name; } }
        public override long Size { get { m_info.Refresh(); return m_info.Length; } }
        public override DateTime LastWriteDateTime { get { m_info.Refresh(); return m_info.LastWriteTime; } }
        public override Stream OpenRead()
        {
            return new FileStream(m_info.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }
    }
}
