/*
 * Carries the details of a configuration manager notification. It holds the kind of change and,
 * for a section change, the section that changed. Both values are fixed at construction.
 */
using System;
using System.Configuration;

namespace jaltaRen.Framework.Configuration
{
    public class ConfigurationManagerEventArgs : EventArgs
    {
        private readonly PFConfigurationManager.eEventType m_eventType;
        private readonly ConfigurationSection m_section;

        public PFConfigurationManager.eEventType EventType
        {
            get { return m_eventType; }
        }

        public ConfigurationSection Section
        {
            get { return m_section; }
        }

        /// <summary>
        /// A file-level notification such as CONFIGFILE_CHANGED carries no section, so Section is
        /// null.
        /// </summary>
        public ConfigurationManagerEventArgs(PFConfigurationManager.eEventType eventType) : this(eventType, null)
        {
        }

        public ConfigurationManagerEventArgs(PFConfigurationManager.eEventType eventType, ConfigurationSection section)
        {
            m_eventType = eventType;
            m_section = section;
        }
    }
}
