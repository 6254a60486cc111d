/*
 * Keeps an in-memory list of the application's custom configuration sections loaded from the
 * executable's config file, and notifies subscribers when sections change. LoadSectionsFromDisk
 * reopens the file and either replaces the list or merges it, firing SECTION_CHANGED events.
 * AddSection writes a missing section to the file and reloads. An optional FileSystemWatcher
 * triggers a reload followed by CONFIGFILE_CHANGED. m_syncLock guards the section list, the open
 * Configuration and the watcher. Errors are caught and routed through Log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Configuration
{
    public class PFConfigurationManager
    {
        public enum eEventType
        {
            CONFIGFILE_CHANGED = 0,
            SECTION_CHANGED
        }

        /// <summary>
        /// Subscribers receive a SECTION_CHANGED event for each replaced or reloaded section, and a
        /// CONFIGFILE_CHANGED event after a watcher-driven reload.
        /// </summary>
        protected event EventHandler<ConfigurationManagerEventArgs> m_configurationManagerEventHandler;

        /// <summary>
        /// This list holds at most one entry per section type in merge mode. Lookups by type take
        /// the first match.
        /// </summary>
        protected List<PFConfigurationSection> m_sectionList;

        /// <summary>
        /// This is reassigned on every load, so it always reflects the most recently opened config
        /// file.
        /// </summary>
        private System.Configuration.Configuration m_configurationManager;

        private FileSystemWatcher m_fileWatcher;

        // -- does not need to be thread safe, since it is set at the initialization
        private bool m_mergeUpdatedSections;

        /// <summary>
        /// C# lock is re-entrant, which is why GetSection can call AddSection, and AddSection can
        /// call LoadSectionsFromDisk, while the lock is already held.
        /// </summary>
        private object m_syncLock = new object();

        public bool MergeUpdatedSections
        {
            get { return m_mergeUpdatedSections; }
            set { m_mergeUpdatedSections = value; }
        }

        public bool FileWatcherEnabled
        {
            get
            {
                // With no watcher yet created, the property reads false.
                var enabled = false;
                lock (m_syncLock)
                {
                    if (m_fileWatcher != null)
                    {
                        enabled = m_fileWatcher.EnableRaisingEvents;
                    }
                }
                
                return (enabled);
            }
            set
            {
                lock (m_syncLock)
                {
                    if (m_fileWatcher == null)
                    {
                        // The watcher is created lazily on the first set, even when the value is
                        // false. It needs m_configurationManager, so it can only be built after a
                        // load.
                        CreateFileWatcher();
                    }
                    if (m_fileWatcher != null)
                    {
                        m_fileWatcher.EnableRaisingEvents = value;
                    }
                }
            }
        }

        public PFConfigurationManager() : this(false)
        {
        }

        /// <param name="fileWatcherEnabled"></param>
        public PFConfigurationManager(bool fileWatcherEnabled)
        {
            // The list must exist before loading, and MergeUpdatedSections is still false here.
            // The first load therefore replaces the list rather than merging. No handler can have
            // subscribed yet, so the SECTION_CHANGED events fired during this load reach no one.
            m_sectionList = new List<PFConfigurationSection>();
            LoadSectionsFromDisk();
            FileWatcherEnabled = fileWatcherEnabled;
        }

        public T GetSection<T>() where T : PFConfigurationSection, new()
        {
            var section = new T();
            var sectionExists = false;
            try
            {
                lock (m_syncLock)
                {
                    foreach (var mySection in m_sectionList)
                    {
                        // The match uses is, so a section of a type derived from T also satisfies
                        // the lookup.
                        if (mySection is T)
                        {
                            section = (T) mySection;
                            sectionExists = true;
                            break;
                        }
                    }

                    // -- create the section
                    if (!sectionExists)
                    {
                        // AddSection writes the section to the file and reloads the list.
                        AddSection<T>();
                    }
                }
           }
            catch (Exception ex)
            {
                Log(ex);
            }

            return section;
        }

        public void AddSection<T>() where T : PFConfigurationSection, new()
        {
            try
            {
                lock (m_syncLock) 
                {
                    // The section's ToString value is used as its key in the config file, so that
                    // value must be stable and distinct for each section type.
                    var section = (PFConfigurationSection) new T();
                    if (m_configurationManager.Sections[section.ToString()] == null)
                    {
                        m_configurationManager.Sections.Add(section.ToString(), section);
                        section = m_configurationManager.GetSection(section.ToString()) as PFConfigurationSection;
                        // ForceSave makes the section be written even if every property still has
                        // its default value, so it actually appears in the file after Save.
                        section.SectionInformation.ForceSave = true;

                        m_configurationManager.Save(ConfigurationSaveMode.Full);
                    }
                }
                // Reloading rebuilds m_sectionList from the saved file. It also fires
                // SECTION_CHANGED or merge events for the new section.
                LoadSectionsFromDisk();
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        private event EventHandler<TelephonyLogEventArgs> m_logEventHandler;

        /// <summary>
        /// While anyone subscribes, the manager's errors go to them instead of the Logger.
        /// </summary>
        public void SubscribeLogEvents(EventHandler<TelephonyLogEventArgs> handler)
        {
            m_logEventHandler += handler;
        }

        public void UnsubscribeLogEvents(EventHandler<TelephonyLogEventArgs> handler)
        {
            m_logEventHandler -= handler;
        }

        private void Log(Exception ex)
        {
            // Copying the delegate first means a concurrent unsubscribe cannot leave a null
            // between the check and the call.
            var handlers = m_logEventHandler;
            if (handlers != null)
                handlers(this, new TelephonyLogEventArgs("PFConfigurationManager", Level.Error, ex.Message, ex));
            else
                Logger.Log(ex);
        }

        /// <param name="handler"></param>
        public void SubscribeConfigurationManagerEvents(EventHandler<ConfigurationManagerEventArgs> handler)
        {
            m_configurationManagerEventHandler += handler;
        }

        /// <param name="handler"></param>
        public void UnsubscribeConfigurationManagerEvents(EventHandler<ConfigurationManagerEventArgs> handler)
        {
            m_configurationManagerEventHandler -= handler;
        }

        /// <param name="newSectionList"></param>
        protected void MergeNewConfigFile(List<PFConfigurationSection> newSectionList)
        {
            // For each incoming section, only the first existing entry of the same exact type is
            // examined. An equal entry is kept untouched. An unequal one is replaced and
            // announced. A type not seen before is appended silently, without an event.
            var idx = -1;

            foreach (var section in newSectionList)
            {
                idx = -1;
                for (var i = 0; i < m_sectionList.Count; i++)
                {
                    if (section.GetType() == m_sectionList[i].GetType())
                    {   
                        //This will compare our default implementation first.
                        idx = i;
                        // When the types match and the sections are equal, the loop breaks with
                        // idx set, so neither the replacement nor the append happens.
                        if(section.Equals(m_sectionList[idx]))
                            break;

                        m_sectionList[idx] = section;
                        //The custom IEquatable comparisons will be done in the events 
                        FireConfigurationManagerEvent(new ConfigurationManagerEventArgs(eEventType.SECTION_CHANGED, section));
                        break;
                    }
                }

                if (idx == -1)
                {
                    m_sectionList.Add(section);
                }
            }
        }

        protected void LoadSectionsFromDisk()
        {
            try
            {
                // -- new list to verify that the sections are cast-able to PFConfigurationSection
                List<PFConfigurationSection> newSectionList;

                lock (m_syncLock) 
                {
                    // Reopening the configuration on every call picks up changes written since the
                    // last load, including those written by AddSection.
                    m_configurationManager = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    newSectionList = new List<PFConfigurationSection>();
                    if (m_configurationManager.Sections != null)
                    {
                        foreach (ConfigurationSection section in m_configurationManager.Sections)
                        {
                            try
                            {
                                // Sections that are not PFConfigurationSection, such as the
                                // framework's built-in ones, are filtered out here.
                                if (section is PFConfigurationSection)
                                {
                                    newSectionList.Add((PFConfigurationSection) section);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log(ex);
                            }
                        }
                    }

                    if (MergeUpdatedSections)
                    {
                        MergeNewConfigFile(newSectionList);
                    }
                    else
                    {
                        // Without merging, every section counts as changed. Subscribers get
                        // SECTION_CHANGED for all of them, equal or not, on every reload.
                        m_sectionList = newSectionList;
                        foreach (var section in m_sectionList)
                        {
                            FireConfigurationManagerEvent(new ConfigurationManagerEventArgs(eEventType.SECTION_CHANGED, section));
                        }
                    
                    }
                }
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        protected void FireConfigurationManagerEvent(ConfigurationManagerEventArgs eventArgs)
        {
            EventHelper.FireEvent(m_configurationManagerEventHandler, eventArgs);
        }

        private void CreateFileWatcher()
        {
            try
            {
                // A failed load leaves m_configurationManager null, and then no watcher is
                // created. FileWatcherEnabled then keeps reading false.
                if (m_configurationManager != null)
                {
                    // split out directory from file name
                    var folder = m_configurationManager.FilePath.Substring(0, m_configurationManager.FilePath.LastIndexOf('\\'));
                    var file = m_configurationManager.FilePath.Substring(m_configurationManager.FilePath.LastIndexOf('\\'));
                    file = file.TrimStart(new[] {'\\'});

                    m_fileWatcher = new FileSystemWatcher(folder, file);
                    // The watcher starts disabled, and only the FileWatcherEnabled setter turns it
                    // on.
                    m_fileWatcher.EnableRaisingEvents = false;
                    m_fileWatcher.IncludeSubdirectories = false;
                    // Only size and last-write changes of that one file trigger a reload.
                    m_fileWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite;
                    m_fileWatcher.Changed += FileWatcher_Changed;
                }
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        private void FileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // This runs on the watcher's thread. The reload takes m_syncLock, so it serialises
            // with callers of GetSection and AddSection.
            LoadSectionsFromDisk();

            // -- after everything is loaded into memory the file has fully changed
            FireConfigurationManagerEvent(new ConfigurationManagerEventArgs(eEventType.CONFIGFILE_CHANGED));
        }
    }
}
