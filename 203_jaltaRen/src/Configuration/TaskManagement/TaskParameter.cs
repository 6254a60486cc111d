/*
 * Holds one named parameter that serializes as an add element with key and value attributes.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.TaskManagement
{
    [XmlType("add")]
    public class TaskParameter
    {
        private String m_key;
        private String m_value;
        
        [XmlAttribute("key")]
        public String Key
        {
            get { return m_key; }
            set { m_key = value; }
        }
        [XmlAttribute("value")]
        public String Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances.
        /// </summary>
        public TaskParameter()
        {
        }
        public TaskParameter(String key, String value)
        {
            m_key = key;
            m_value = value;
        }
        /// <summary>
        /// A key-only parameter gets an empty value rather than null.
        /// </summary>
        public TaskParameter(String key)
        {
            m_key = key;
            m_value = String.Empty;
        }

    }
}
