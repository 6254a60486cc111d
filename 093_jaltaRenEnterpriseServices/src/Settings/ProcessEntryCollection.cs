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
        /// Name lookup is kept beside InnerList; only Add fills both, so Insert, Remove and the
        /// setters let the two drift apart.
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

                InnerList[idx] = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="jaltaRen.EnterpriseServices.Settings.ProcessEntry"/> with the specified name.
        /// </summary>
        /// <value></value>
        public ProcessEntry this[string name]
        {
            // Returns null for an unknown name; a name that was only inserted by index is not
            // found here.
            get { return (ProcessEntry)m_processList[name]; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");

                // Changes only the name table; the entry is not added to the indexed list and does
                // not count toward Count.
                m_processList[name] = value;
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

            // The name table is not updated, so this entry cannot be found by name or by Contains.
            InnerList.Insert(index, value);
        }

        /// <summary>
        /// Remove an object from the collection
        /// </summary>
        /// <param name="value"></param>
        public void Remove(ProcessEntry value)
        {
            if (value == null) throw new ArgumentNullException("value");

            // The name table keeps the entry, so lookups by name still find removed entries.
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

            // Checks the name table, not the list, so entries added by Insert give false.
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
