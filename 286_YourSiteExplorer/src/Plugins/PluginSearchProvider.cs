using System;
using System.Collections.Generic;
using System.IO;

namespace YourSiteExplorer.Plugins
{
    /// <summary>
    /// Names the files to search for plugins: the files matching a pattern in one folder, and in
    /// its subfolders when asked. A missing folder yields no files when ignoreMissingFolder is set.
    /// </summary>
    public class PluginSearchProvider
    {
        private readonly string _name;
        private readonly string _path;
        private readonly string _searchPattern;
        private readonly bool _searchSubfolders;
        private readonly bool _ignoreMissingFolder;

        public PluginSearchProvider(string name, string path, string searchPattern, bool searchSubfolders, bool ignoreMissingFolder)
        {
            _name = name;
            _path = path;
            _searchPattern = searchPattern;
            _searchSubfolders = searchSubfolders;
            _ignoreMissingFolder = ignoreMissingFolder;
        }

        public event PluginSearchProviderEventHandler FileFound;

        public string Name
        {
            get { return _name; }
        }

        public List<FileInfo> Search()
        {
            List<FileInfo> files = new List<FileInfo>();
            DirectoryInfo folder = new DirectoryInfo(_path);
            if (!folder.Exists && _ignoreMissingFolder)
            {
                return files;
            }
            foreach (FileInfo file in folder.GetFiles(_searchPattern, _searchSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                files.Add(file);
                if (FileFound != null) FileFound(this, new PluginSearchProviderEventArgs(file));
            }
            return files;
        }
    }
}
