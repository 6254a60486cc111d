// Stand-in for Xceed Zip: reads zip archives with System.IO.Compression. ZipArchive lists the
// entries of a zip file as files that can be opened; QuickZip.Unzip extracts an archive into a
// folder. Licenser only holds the key the program sets: no key is checked or made.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    /// <summary>Holds the licence key the program sets; this stand-in checks no key and makes none.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    /// <summary>Thrown when an archive cannot be read.</summary>
    public class ZipException : Exception
    {
        public ZipException(string message) : base(message) { }
        public ZipException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>A zip archive kept in a file.</summary>
    public class ZipArchive : AbstractFolder
    {
        private readonly AbstractFile m_zipFile;

        public ZipArchive(AbstractFile zipFile)
        {
            if (zipFile == null)
                throw new ArgumentNullException("zipFile");
            m_zipFile = zipFile;
        }

        /// <summary>The archive's file entries (of every folder when recursive, else of the root only)
        /// whose names match one of the wildcard filters (strings such as "*.txt"); no filter takes all.</summary>
        public override AbstractFile[] GetFiles(bool recursive, params object[] filters)
        {
            List<AbstractFile> files = new List<AbstractFile>();
            try
            {
                using (Stream stream = m_zipFile.OpenRead())
                using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(stream, ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string path = entry.FullName.Replace('\\', '/');
                        if (path.EndsWith("/"))
                            continue;
                        if (!recursive && path.IndexOf('/') >= 0)
                            continue;
                        if (!QuickZip.Matches(entry.Name, filters))
                            continue;
                        files.Add(new ZippedFile(m_zipFile, entry.FullName, entry.Name, entry.Length, entry.LastWriteTime.LocalDateTime));
                    }
                }
            }
            catch (InvalidDataException e)
            {
                throw new ZipException("The zip file " + m_zipFile.Name + " cannot be read.", e);
            }
            return files.ToArray();
        }
    }

    /// <summary>A file stored in a zip archive.</summary>
    public class ZippedFile : AbstractFile
    {
        private readonly AbstractFile m_zipFile;
        private readonly string m_fullName;
        private readonly string m_name;
        private readonly long m_size;
        private readonly DateTime m_lastWrite;

        internal ZippedFile(AbstractFile zipFile, string fullName, string name, long size, DateTime lastWrite)
        {
            m_zipFile = zipFile;
            m_fullName = fullName;
            m_name = name;
            m_size = size;
            m_lastWrite = lastWrite;
        }

        public string FullName { get { return m_fullName; } }
        public override string Name { get { return m_name; } }
        public override long Size { get { return m_size; } }
        public override DateTime LastWriteDateTime { get { return m_lastWrite; } }

        /// <summary>The entry's uncompressed contents; closing the stream closes the archive.</summary>
        public override Stream OpenRead()
        {
            Stream stream = m_zipFile.OpenRead();
            System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(stream, ZipArchiveMode.Read);
            ZipArchiveEntry entry = archive.GetEntry(m_fullName);
            if (entry == null)
            {
                archive.Dispose();
                throw new ZipException("The entry " + m_fullName + " is no longer in " + m_zipFile.Name + ".");
            }
            MemoryStream contents = new MemoryStream();
            using (Stream entryStream = entry.Open())
                entryStream.CopyTo(contents);
            archive.Dispose();
            contents.Position = 0;
            return contents;
        }
    }

    /// <summary>One-call zip operations.</summary>
    public static class QuickZip
    {
        /// <summary>Extracts the archive's files that match one of the filters (wildcards on the entry name, a
        /// leading "\" or "/" meaning the archive's root) into destFolder, creating it.</summary>
        public static void Unzip(string zipFileName, string destFolder, bool replaceExistingFiles, bool recursive, bool preservePaths, string[] filesToUnzip)
        {
            Directory.CreateDirectory(destFolder);
            string root = Path.GetFullPath(destFolder);
            try
            {
                using (System.IO.Compression.ZipArchive archive = ZipFile.OpenRead(zipFileName))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string path = entry.FullName.Replace('\\', '/');
                        if (path.EndsWith("/"))
                            continue;
                        if (!recursive && path.IndexOf('/') >= 0)
                            continue;
                        if (!Matches(entry.Name, filesToUnzip))
                            continue;
                        string target = Path.GetFullPath(Path.Combine(root, preservePaths ? path.Replace('/', Path.DirectorySeparatorChar) : entry.Name));
                        if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                            continue;
                        if (File.Exists(target) && !replaceExistingFiles)
                            continue;
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
            }
            catch (InvalidDataException e)
            {
                throw new ZipException("The zip file " + zipFileName + " cannot be read.", e);
            }
        }

        internal static bool Matches(string name, object[] filters)
        {
            if (filters == null || filters.Length == 0)
                return true;
            bool any = false;
            foreach (object filter in filters)
            {
                string pattern = filter as string;
                if (pattern == null)
                    continue;
                any = true;
                pattern = pattern.TrimStart('\\', '/');
                string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                if (Regex.IsMatch(name, regex, RegexOptions.IgnoreCase))
                    return true;
            }
            return !any;
        }
    }
}
