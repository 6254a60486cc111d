/*
 * Typed list of RawDataFile objects built on CollectionBase, so XmlSerializer can read and write
 * it through its int indexer and Add method. Each typed member rejects null with
 * ArgumentNullException and then calls straight into InnerList, which skips CollectionBase's
 * OnInsert and OnValidate hooks.
 */
using System.Xml.Serialization;
using System;
using System.Collections;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
    public class RawDataFileCollection : CollectionBase
    {
        public RawDataFile this[int idx]
        {
            get { return (RawDataFile)InnerList[idx]; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                InnerList[idx] = value;
            }
        }

        public int Add(RawDataFile value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            return InnerList.Add(value);
        }

        /// <summary>
        /// RawDataFile does not override Equals, so IndexOf, Contains and Remove match by
        /// reference: an equal-looking copy is not found, IndexOf gives -1 and Remove does nothing.
        /// </summary>
        public int IndexOf(RawDataFile value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            return InnerList.IndexOf(value);
        }

        public void Insert(int index, RawDataFile value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            InnerList.Insert(index, value);
        }

        public void Remove(RawDataFile value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            InnerList.Remove(value);
        }

        public bool Contains(RawDataFile value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            return InnerList.Contains(value);
        }
    }
}
