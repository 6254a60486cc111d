/*
 * Keeps process entries in CollectionBase's ordered list and also in a Hashtable keyed by Name for
 * lookup by name. Only the members declared here update both stores; inherited members such as
 * Clear or RemoveAt change the list alone.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Settings
{
	[XmlType("processEntries")]
	[Serializable]
    public class ProcessEntryCollection : CollectionBase
	{
		#region Constructor

		public ProcessEntryCollection()
		{
		}
		#endregion 
		#region Indexers

		public ProcessEntry this[ int idx ]
		{
			get  
			{
				return(ProcessEntry)InnerList[idx];
			}
			set  
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

				ProcessEntry old = (ProcessEntry)InnerList[idx];
				// The old name is dropped only if it still maps to this same object, so a
				// different entry sharing that name keeps its mapping. The new entry's Name then
				// takes over the key.
				if(m_processList[old.Name] == old)
				{
					m_processList.Remove(old.Name);
				}
				m_processList[value.Name] = value;
				InnerList[idx] = value;
			}
		}

        public ProcessEntry this[string name]
		{
			get  
			{
                return (ProcessEntry)this.m_processList[name];
			}
			set  
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

                // Uses the given name, not value.Name, as the key. An existing entry under that
                // name is replaced in place; otherwise the value is appended to the end of the
                // list.
                ProcessEntry old = (ProcessEntry)m_processList[name];
                m_processList[name] = value;
                int pos = (old == null) ? -1 : InnerList.IndexOf(old);
                if (pos >= 0)
                {
                    InnerList[pos] = value;
                }
                else
                {
                    InnerList.Add(value);
                }
			}
		}

		#endregion

		#region Methods

		public int Add( ProcessEntry value )
		{
			if(value == null)
			{
				throw new ArgumentNullException("value");
			}

            // Hashtable.Add throws ArgumentException for a Name already present, and
            // ArgumentNullException for a null Name, before the list is touched. A failed add
            // therefore leaves both stores unchanged.
            m_processList.Add(value.Name, value);

			return InnerList.Add( value );
		}

		public int IndexOf( ProcessEntry value )
		{
			if(value == null)
			{
				throw new ArgumentNullException("value");
			}

			return InnerList.IndexOf( value );
		}

		public void Insert( int index, ProcessEntry value )
		{
			if(value == null)
			{
				throw new ArgumentNullException("value");
			}

			m_processList.Add(value.Name, value);

			InnerList.Insert( index, value );
		}

		public void Remove( ProcessEntry value )
		{
			if(value == null)
			{
				throw new ArgumentNullException("value");
			}

			if(m_processList[value.Name] == value)
			{
				m_processList.Remove(value.Name);
			}

			InnerList.Remove( value );
		}

		public bool Contains( ProcessEntry value )
		{
			if(value == null)
			{
				throw new ArgumentNullException("value");
			}

            // Searches the Hashtable's values one by one. ProcessEntry does not override Equals,
            // so only the same instance matches, not an entry with equal fields.
            return m_processList.ContainsValue(value);
        }

        public bool Contains(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return m_processList.ContainsKey(value);
        }

		#endregion

		# region Data Members

        private ArrayList m_processNames = new ArrayList();

        private Hashtable m_processList = new Hashtable();

		#endregion
	}
}
