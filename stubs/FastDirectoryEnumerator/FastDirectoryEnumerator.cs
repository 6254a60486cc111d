// Stand-in for the FastDirectoryEnumerator utility: the files under a folder that match a pattern,
// each with its full path.
using System.Collections.Generic;
using System.Linq;

namespace System.IO
{
    public class FileData
    {
        public readonly string Path;

        public FileData(string path)
        {
            Path = path;
        }
    }

    public static class FastDirectoryEnumerator
    {
        public static IEnumerable<FileData> GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.EnumerateFiles(path, searchPattern, searchOption).Select(file => new FileData(file));
        }
    }
}
