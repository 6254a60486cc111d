/*
 * Keeps Music On Hold playlists as named directory elements in a config file under
 * ConferenceFolder/autoload_configs. Add, Update and Delete each resolve the file through
 * GetMohFile, which copies a template into place when it is missing, then edit it with LINQ to
 * XML, save it and call HttpFS_Client. Adding also starts a local stream for the playlist,
 * renaming reloads the stream under its new name, and deleting stops it. An update whose old name
 * is not found is turned into an add.
 */
using FreeSWITCH;
using Elderix.FreeSwitch_Provisioner.CustomException;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{ 
    public class MohConfiguration : BaseConfiguration
    {
        /* [MOH Configuration]
         * each Music On Hold playlist is kept as its own "named" playlist <directory> node
         * e.g.
         *
       <directory name="PLAYLIST_NAME" path="PLAYLIST_FOLDER" >
         <param name="rate" value="8000"/>
       	<param name="shuffle" value="true"/>
       	<param name="channels" value="1"/>
       	<param name="interval" value="20"/>
       	<param name="timer-name" value="soft"/>
       </directory>
         * */

        private readonly string mMusicOnHoldData = "hold_music=local_stream://{0}";

        /// <summary>
        /// GetMohFile logs and rethrows when it fails.
        /// </summary>
        public override void Add(List<KeyValuePair<string, string>> pair)
        {
            // AddAndSaveMohValues already saves, reloads and starts the stream itself; the reload
            // below follows it.
            var mohFile = GetMohFile();

            AddAndSaveMohValues(pair, mohFile);

            HttpFS_Client.ReloadXml();
        }

        public override void Update(List<KeyValuePair<string, string>> pair)
        {
            var mohFile = GetMohFile();

            // GetMohFile creates the file from the template when needed, so this check normally
            // passes and a copy failure throws instead.
            if (File.Exists(mohFile))
            {
                UpdateAndSavMohValues(pair, mohFile);
                HttpFS_Client.ReloadXml();
            }

        }

        public override void Delete(List<KeyValuePair<string, string>> pair)
        {
            var mohFile = GetMohFile();

            DeleteMohValues(pair, mohFile);

            HttpFS_Client.ReloadXml();
        }

        /// <summary>
        /// Get the Moh File 
        /// </summary>
        /// <returns></returns>
        public string GetMohFile()
        {
            try
            {
                // The template is looked up under the same file name as the target.
                string mohFile = Path.Combine(Path.Combine(SettingsWrapper.ConferenceFolder, "autoload_configs"), SettingsWrapper.MohFile);

                if (!File.Exists(mohFile))
                {
                    Logger.CustomLog(LogLevel.Info, string.Format("MohFile: could not find file is {0}", mohFile));
                    // The template must sit under the running directory; any failure is logged and
                    // rethrown.
                    File.Copy(Path.Combine(Path.Combine(SettingsWrapper.RunningDirectory,SettingsWrapper.TemplateFolder), SettingsWrapper.MohFile), mohFile);
                }

                return mohFile;
            }
            catch (Exception ex)
            {
                // Logs the full exception text at Info level; the bare throw keeps the original
                // stack trace.
                Logger.CustomLog(LogLevel.Info, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Requires "name" and "playlistfolder" values and throws ProvisionException when either is
        /// null or empty; "rate" is optional. An existing playlist with the same name gets its path
        /// replaced; otherwise a new directory element is inserted. Either way the file is saved,
        /// the XML reloaded and a local stream started for the name.
        /// </summary>
        private void AddAndSaveMohValues(List<KeyValuePair<string, string>> pair, string filename)
        {

            XElement root = XElement.Load(filename);

            var playListName = pair.Find(p => p.Key == "name");
            var playListFolderPath = pair.Find(p => p.Key == "playlistfolder");

            if (String.IsNullOrEmpty(playListName.Value))
                throw new ProvisionException("FSProvisionerErrorMissingPlayListName");

            if (String.IsNullOrEmpty(playListFolderPath.Value))
                throw new ProvisionException("FSProvisionerErrorMissingPlayListFolder");

            var rate = pair.Find(p => p.Key == "rate");

            IEnumerable<XElement> directories = root.Descendants("directory");

            // Check if MOH with name already exists - then update its folder instead of adding it
            if ((from ele in directories where ele.Attribute("name").Value == playListName.Value select ele).FirstOrDefault() != null)
            {
                var existingName = pair.Find(p => p.Key == "name");

                XElement node = (from ele in root.Descendants("directory") where ele.Attribute("name").Value == existingName.Value select ele).FirstOrDefault();

                var newName = pair.Find(p => p.Key == "name");
                var newplaylistfolder = pair.Find(p => p.Key == "playlistfolder");

                // Both lookups read the "name" key, so the name is rewritten with the same value
                // and only the path actually changes.
                node.Attribute("name").Value = newName.Value;
                node.Attribute("path").Value = newplaylistfolder.Value;
            }
            else
            {
                // Takes the first directory, so the new entry becomes its next sibling: with
                // directories A and B the order becomes A, new, B.
                var lastNode = directories.FirstOrDefault();
                if (null != lastNode)
                {
                    lastNode.AddAfterSelf(CreateMohElement(playListName.Value, playListFolderPath.Value, rate.Value));
                }
                else
                {
                    // With no directory present, the first node of the document under root is its
                    // first child, so the new entry becomes root's second child.
                    XNode firstNode = root.DescendantNodes().FirstOrDefault();
                    firstNode.AddAfterSelf(CreateMohElement(playListName.Value, playListFolderPath.Value, rate.Value));
                }
            }

            Logger.CustomLog(LogLevel.Info, "AddAndSaveMohValues. Saving changes to filename=" + filename);

            root.Save(filename);

            Logger.CustomLog(LogLevel.Info, "AddAndSaveMohValues. Invoking reloadxml.");

            HttpFS_Client.ReloadXml();

            Logger.CustomLog(LogLevel.Info, "Start local stream, stream=" + playListName.Value);

            // The stream is started on both branches, including when an existing playlist was only
            // re-pathed.
            HttpFS_Client.StartLocalStream(playListName.Value);
        }

        /// <summary>
        /// Renames a playlist using the keys "oldname", "newname" and "newplaylistfolder". The
        /// element is located by its old name, and its name and path attributes are then replaced.
        /// </summary>
        private void UpdateAndSavMohValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement root = XElement.Load(filename);
            var existingName = pair.Find(p => p.Key == "oldname");

            //get the old name from pair
            var existingNameValue = existingName.Value;
            existingName = pair.Find(p => p.Key == "oldplaylistfolder");
            var existingPlaylistFolder = existingName.Value;

            // Only the first directory with the old name is changed.
            XElement node = (from ele in root.Descendants("directory") where ele.Attribute("name").Value == existingNameValue select ele).FirstOrDefault();

            if (null == node)
            {
                Logger.CustomLog(LogLevel.Info, "There was no playlist found, going to add it");
                // AddAndSaveMohValues reads "name" and "playlistfolder", not the update keys, so
                // the list is converted first; the return skips the rename below.
                AddAndSaveMohValues(Utility.CreateAddKeyValue(pair), filename);
                return;
            }

            var newName = pair.Find(p => p.Key == "newname");
            var newName1 = newName.Value;
            var newplaylistrate = pair.Find(p => p.Key == "newplaylistfolder");
            var newplaylistrate1 = newplaylistrate.Value;

            node.Attribute("name").Value = newName1;
            node.Attribute("path").Value = newplaylistrate1;

            // The stream is reloaded after the file is saved and the XML reloaded, so the switch
            // sees the renamed entry.
            root.Save(filename);

            HttpFS_Client.ReloadXml();

            HttpFS_Client.ReloadLocalStream(newName1);
        }

        private void DeleteMohValues(List<KeyValuePair<string, string>> pair, string filename)
        {
            XElement root = XElement.Load(filename);
            
            // A missing "name" key gives a null name, which matches no directory, so nothing is
            // removed.
            var LogConfigItem = pair.Find(p => p.Key == "name");

            string name = LogConfigItem.Value;

            XElement node = (from ele in root.Descendants("directory") where ele.Attribute("name").Value == name select ele).FirstOrDefault();

            if (node != null)
            {
                node.Remove();
                // The stream is stopped only when an entry was actually removed; the file is saved
                // either way.
                HttpFS_Client.StopLocalStream(name);
            }

            root.Save(filename);
        }

        ///<directory name="{0}" path="{1}">
        ///  <param name="rate" value="{2}"/>
        ///</directory>
        ///
        private XElement CreateMohElement(string name, string plistListFolderPath, string rate)
        {
            XElement mohElement = new XElement("directory",
                            new XAttribute("name", name),
                            new XAttribute("path", plistListFolderPath)
                            );

            XElement rateParam = new XElement("param",
                            new XAttribute("name", "rate"),
                            new XAttribute("value", String.IsNullOrEmpty(rate) ? "8000" : rate)
                            );

            XElement parameterShuffle = new XElement("param",
                        new XAttribute("name", "shuffle"),
                        new XAttribute("value", "true"));

            XElement parameterChannel = new XElement("param",
                        new XAttribute("name", "channels"),
                        new XAttribute("value", "1"));

            XElement parameterInterval = new XElement("param",
                        new XAttribute("name", "interval"),
                        new XAttribute("value", "20"));

            XElement parameterTimerName = new XElement("param",
                        new XAttribute("name", "timer-name"),
                        new XAttribute("value", "soft"));

            mohElement.Add(rateParam);
            mohElement.Add(parameterShuffle);
            mohElement.Add(parameterChannel);
            mohElement.Add(parameterInterval);
            mohElement.Add(parameterTimerName);
            return mohElement;
        }
    }
}
