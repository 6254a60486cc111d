/*
 * Keeps one XML file per directory user inside a configured folder, named after the user's ID, and
 * edits those files in response to provisioning commands. Add and Update share one path: the ID in
 * the pairs selects an existing file or a new blank entry, matching params and variables are
 * overwritten, and the entry is saved. After that, the connector's ReloadXml is called. Delete
 * removes the file if present and then reloads. Every file path comes from GetDirectoryEntryPath,
 * which refuses IDs that resolve outside the folder. The reload uses the connector set by the base
 * class, so it is skipped when that connector is null.
 */
using FreeSWITCH;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    public class DirectoryConfiguration : BaseConfiguration
    {
        readonly string mDirectoryPath;

        public DirectoryConfiguration() : this(SettingsWrapper.DirectoryFolder)
        {

        }

        public DirectoryConfiguration(string directoryPath)
        {
            mDirectoryPath = directoryPath;
        }

        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            Logger.CustomLog(LogLevel.Info, "DirectoryConfiguration: Add");
            AddOrUpdateDirectoryEntry(pair);
            Reload();
        }

        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            Logger.CustomLog(LogLevel.Info, "DirectoryConfiguration: Updating");
            AddOrUpdateDirectoryEntry(pair);
            Reload();
        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
            Logger.CustomLog(LogLevel.Info, "DirectoryConfiguration: Delete");
            // List.Find returns a default pair with a null Key when no "id" is present, which is
            // why the next line tests the Key.
            var keyValuePair = pair.Find(p => p.Key == "id");
            if (!string.IsNullOrEmpty(keyValuePair.Key))
            {
                var path = GetDirectoryEntryPath(keyValuePair.Value);
                //Delete only if file exists
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            // A reload is requested even when no ID was given or no file existed.
            Reload();
        }

        private void Reload()
        {
            HttpFS_Client?.ReloadXml();
        }

        /// <summary>
        /// Add or Updates directory entry for the given key value pair
        /// </summary>
        /// <param name="pair"></param>
        internal void AddOrUpdateDirectoryEntry(List<KeyValuePair<string, string>> pair)
        {
            var directoryEntry = GetDirectoryEntry(pair);
            if (directoryEntry != null)
            {
                // Keys are compared case-insensitively, and one key may set both a param and a
                // variable of the same name. Keys matching neither are ignored, so no new params
                // or variables are created here.
                foreach (var item in pair)
                {
                    //Check and replace in Params element
                    var param = directoryEntry.User.Params.Where(p => p.Name.Equals(item.Key, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (param != null)
                    {
                        param.Value = item.Value;
                    }

                    //Check and replace in Variables element
                    var variable = directoryEntry.User.Variables.Where(p => p.Name.Equals(item.Key, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (variable != null)
                    {
                        variable.Value = item.Value;
                    }
                }
                directoryEntry.Save();
            }
            else
            {
                // Reached only when the pairs carry no "id" key; Execute then reports it under
                // "Exception".
                throw new KeyNotFoundException("You must specify a valid ID to add or update a directory entry");
            }
        }

        /// <summary>
        /// Get (or Create new) Directory Entry object based on ID value in <paramref name="pair"/>
        /// </summary>
        /// <param name="pair"></param>
        /// <returns></returns>
        internal DirectoryEntry GetDirectoryEntry(List<KeyValuePair<string, string>> pair)
        {
            DirectoryEntry entry = null;
            var keyValuePair = pair.Find(p => p.Key == "id");
            if (!string.IsNullOrEmpty(keyValuePair.Key))
            {
                entry = GetDirectoryEntry(keyValuePair.Value);
            }
            return entry;
        }

        /// <summary>
        /// Get (or Create new) Directory Entry object of ID <paramref name="id"/>
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal DirectoryEntry GetDirectoryEntry(string id)
        {
            DirectoryEntry directory = null;
            var path = GetDirectoryEntryPath(id);
            if (File.Exists(path))
            {
                directory = DirectoryEntry.Load(path);
            }
            else
            {
                //If not found create a new instance of directory entry
                directory = new DirectoryEntry();
                directory.User.Id = id;
            }
            // FilePath is set in both branches, so the later Save has a target whether the entry
            // was loaded or newly created.
            directory.FilePath = path;
            return directory;
        }

        /// <summary>
        /// Gets Directory path of a Directory entry based on given ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal string GetDirectoryEntryPath(string id)
        {
            var path = Path.Combine(mDirectoryPath, id + ".xml");
            // An empty folder setting is resolved against the current directory, which matches how
            // Path.Combine treats an empty first part.
            var baseDir = Path.GetFullPath(string.IsNullOrEmpty(mDirectoryPath) ? "." : mDirectoryPath);
            // The trailing separator stops a sibling such as /data/dir2 from passing the prefix
            // test for /data/dir.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // For the folder /data/dir, the id "alice" gives /data/dir/alice.xml and passes. The
            // id "../x" resolves to /data/x.xml and throws.
            if (!Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid directory entry ID", nameof(id));
            }
            return path;
        }
    }
}
