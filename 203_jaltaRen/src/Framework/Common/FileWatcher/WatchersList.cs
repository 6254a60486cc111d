/*
 * A plain List of FileSystemWatcher instances that adds no members of its own.
 */
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.Framework.Common.FileWatcher
{
    public class WatchersList :List<FileSystemWatcher>
    {
        public WatchersList()
        {
            
        }
    }
}
