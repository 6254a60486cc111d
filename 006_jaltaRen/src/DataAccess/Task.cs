/*
 * Describes one named, XML-serializable task. It holds a mode, command text and the tables it
 * targets, written as attributes, a CommandText element and a Tables list of Table items.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.DataAccess
{
    [Serializable]
    [XmlType("Task")]
    public class Task
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances while reading XML.
        /// </summary>
        public Task() {; }

        public const string c_ALLTABLES = "ALL";
        /// <summary>
        /// Holds the literal text of the first composite-format placeholder.
        /// </summary>
        public const string c_TABLEPLACEHOLDER = "{0}";

        private string m_name;
        private string[] m_tables;
        private Mode m_mode;
        /// <summary>
        /// Starts empty, so an unset CommandText reads as an empty string rather than null. Tables
        /// stays null until it is set.
        /// </summary>
        private string m_commandText = String.Empty;

        [XmlAttribute("name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlAttribute("mode")]
        public Mode Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        [XmlElement("CommandText")]
        public string CommandText
        {
            get { return m_commandText; }
            set { m_commandText = value; }
        }

        [XmlArray("Tables"), XmlArrayItem("Table", typeof(string))]
        public string[] Tables
        {
            get { return m_tables; }
            set { m_tables = value; }
        }
    }
}
