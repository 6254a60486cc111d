using System.IO;
using System.IO.Compression;
using System.Linq;

namespace jaltaRen.BAL
{
    /// <summary>
    /// Zips single files and unzips archives (backups, summarized data, quick configuration forms).
    /// </summary>
    public static class CompressionManager
    {
        /// <summary>
        /// Writes a new zip holding the one file, under its file name.
        /// </summary>
        public static void Compress(string fileName, string zipFileName)
        {
            using (var zip = ZipFile.Open(zipFileName, ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(fileName, Path.GetFileName(fileName));
            }
        }

        /// <summary>
        /// Extracts every entry of the zip below the directory, overwriting files that are there.
        /// </summary>
        public static void UnCompress(string zipFileName, string directory)
        {
            using (var zip = ZipFile.OpenRead(zipFileName))
            {
                foreach (var entry in zip.Entries)
                {
                    string target = Path.Combine(directory, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (entry.Name.Length > 0)
                    {
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }

        /// <summary>
        /// The names of the entries of the zip, in their order.
        /// </summary>
        public static string[] GetCompressedFileContents(string zipFileName)
        {
            using (var zip = ZipFile.OpenRead(zipFileName))
            {
                return zip.Entries.Select(entry => entry.FullName).ToArray();
            }
        }
    }
}
