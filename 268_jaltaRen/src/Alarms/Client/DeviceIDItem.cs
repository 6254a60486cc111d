/*
 * An immutable value that pairs a device's Guid key with reporting, name and media-name strings.
 * All fields are readonly and exposed only through getters. The three-argument constructor sets
 * MediaName to an empty string instead of null.
 */
using System;

namespace jaltaRen.Alarms.Client
{
    public struct DeviceIDItem
    {
        private readonly Guid m_pKey;
        private readonly string m_reporting;
        private readonly string m_name;
        private readonly string m_mediaName;

        public DeviceIDItem(Guid pKey, string reporting, string name)
        {
            m_pKey = pKey;
            m_reporting = reporting;
            m_name = name;
            m_mediaName = string.Empty;
        }

        public DeviceIDItem(Guid pKey, string reporting, string name, string mediaName)
        {
            m_pKey = pKey;
            m_reporting = reporting;
            m_name = name;
            m_mediaName = mediaName;
        }

        public string MediaName
        {
            get { return m_mediaName; }
        }

        public Guid PKey
        {
            get { return m_pKey; }
        }

        public string Reporting
        {
            get { return m_reporting; }
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
