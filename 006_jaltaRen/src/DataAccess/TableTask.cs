/*
 * XML-serializable settings for one table: name and whereClause attributes, plus PreTasks and
 * PostTasks lists.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.DataAccess
{
    [Serializable]
    public class TableTask
    {
        /// <summary>
        /// Each item is written as a Task element holding only text, not as a serialized Task
        /// object.
        /// </summary>
        [XmlArray("PreTasks"), XmlArrayItem("Task", typeof(string))]
        public string[] PreTasks
        {
            get; set;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        [XmlAttribute("whereClause")]
        public string WhereClause
        {
            get; set;
        }

        [XmlArray("PostTasks"), XmlArrayItem("Task", typeof(string))]
        public string[] PostTasks
        {
            get; set;
        }
    }

}
