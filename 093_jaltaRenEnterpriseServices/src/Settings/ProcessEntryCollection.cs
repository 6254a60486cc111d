using System;
using System.Collections;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Settings
{
    /// <summary>
    /// A collection of ProcessEntry objects
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "processEntries")]
    public class ProcessEntryCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// This list is never used by the code here.
        /// </summary>
        private ArrayList m_processNames = new ArrayList();
        /// <summary>
        /// Name lookup is kept beside InnerList; Add, Insert, Remove and the setters keep the two
        /// in step.
        /// </summary>
        private Hashtable m_processList = new Hashtable();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessEntryCollection"/> class.
        /// </summary>
        public ProcessEntryCollection()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="jaltaRen.EnterpriseServices.Settings.ProcessEntry"/> at the specified index.
        /// </summary>
        /// <value></value>
        public ProcessEntry this[int idx]
        {
            get { return (ProcessEntry)InnerList[idx]; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");

                ProcessEntry old = (ProcessEntry)InnerList[idx];
                if (m_processList[old.Name] == old) m_processList.Remove(old.Name);
                m_processList[value.Name] = value;
                InnerList[idx] = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="jaltaRen.EnterpriseServices.Settings.ProcessEntry"/> with the specified name.
        /// </summary>
        /// <value></value>
        public ProcessEntry this[string name]
        {
            // Returns null for an unknown name.
            get { return (ProcessEntry)m_processList[name]; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");

                ProcessEntry old = (ProcessEntry)m_processList[name];
                m_processList[name] = value;
                int pos = (old == null) ? -1 : InnerList.IndexOf(old);
                if (pos >= 0) InnerList[pos] = value;
                else InnerList.Add(value);
            }
        }

        /// <summary>
        /// Adds a ProcessEntry to the collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(ProcessEntry value)
        {
            if (value == null) throw new ArgumentNullException("value");

            // A duplicate or null Name throws here before the entry reaches the list, so the two
            // stores stay in step on failure.
            m_processList.Add(value.Name, value);

            return (InnerList.Add(value));
        }

        /// <summary>
        /// Searches the collection for the specific object
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(ProcessEntry value)
        {
            if (value == null) throw new ArgumentNullException("value");

            return (InnerList.IndexOf(value));
        }

        /// <summary>
        /// Inserts the object into the collection at the proper index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, ProcessEntry value)
        {
            if (value == null) throw new ArgumentNullException("value");

            m_processList.Add(value.Name, value);
            InnerList.Insert(index, value);
        }

        /// <summary>
        /// Remove an object from the collection
        /// </summary>
        /// <param name="value"></param>
        public void Remove(ProcessEntry value)
        {
            if (value == null) throw new ArgumentNullException("value");

            if (m_processList[value.Name] == value) m_processList.Remove(value.Name);
            InnerList.Remove(value);
        }

        /// <summary>
        /// Checks to see if an object exists in the collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(ProcessEntry value)
        {
            if (value == null) throw new ArgumentNullException("value");

            // Checks the name table, not the list.
            return (m_processList.ContainsValue(value));
        }

        /// <summary>
        /// Checks to see if an object exists in the collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(string value)
        {
            if (value == null) throw new ArgumentNullException("value");

            return (m_processList.ContainsKey(value));
        }
    }
}
