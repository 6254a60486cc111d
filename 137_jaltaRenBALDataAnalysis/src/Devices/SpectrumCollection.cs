/*
 * Keeps one threshold set per spectrum type for a device, and loads or clears them all together.
 * The constructor creates an entry for every defined SpectrumTypes value, so the indexer finds any
 * defined value. Enumeration and CopyTo yield the dictionary's key/value pairs rather than bare
 * SpectrumValues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class SpectrumCollection : ICollection
    {
        private Device m_Device;
        private Dictionary<SpectrumTypes, SpectrumValues> m_Spectrums = new Dictionary<SpectrumTypes, SpectrumValues>();
        public SpectrumCollection(Device device)
        {
            m_Device = device;
            foreach (SpectrumTypes t in Enum.GetValues(typeof(SpectrumTypes)))
            {
                m_Spectrums.Add(t, new SpectrumValues(t, m_Device));
            }
        }

        public void Load()
        {
            foreach (SpectrumValues sv in m_Spectrums.Values)
            {
                sv.Load();
            }
        }

        public SpectrumValues this[SpectrumTypes index]
        {
            get
            {
                // A SpectrumTypes value that is not defined, such as a cast integer, throws
                // KeyNotFoundException.
                return m_Spectrums[index];
            }
        }

        #region ICollection Members

        public void CopyTo(Array a, int index)
        {
            (m_Spectrums as ICollection).CopyTo(a, index);
        }

        public int Count
        {
            get { return m_Spectrums.Count; }
        }

        public object SyncRoot
        {
            // Any locking is up to the caller; IsSynchronized reports that this class does none.
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return m_Spectrums.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Resets each threshold set to zeros but keeps all entries, so Count does not change.
        /// </summary>
        public void Clear()
        {
            foreach (SpectrumValues sv in m_Spectrums.Values)
            {
                sv.Clear();
            }
        }
    }
}
