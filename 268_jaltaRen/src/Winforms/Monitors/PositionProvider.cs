/*
 * Keeps a hashtable that maps item keys to grid Coordinates and raises PositionChanged with the
 * old and new position whenever the indexer sets a value. AddRemoveDevices brings the table in
 * line with a device list. It drops devices that are no longer listed, places new ones row by row
 * below the kept entries, and returns the resulting row count. Serialization writes and reads only
 * the mapping table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable]
    public class PositionProvider : IPositionProvider, IDisposable, ISerializable
    {
        /// <summary>
        /// Only the field name is stored; the mappings start empty.
        /// </summary>
        public PositionProvider(string keyField)
        {
            KeyField = keyField;
        }

        #region Interface Implementations

        #region IPositionProvider Members

        public event PositionChangedHandler PositionChanged;
        public event EventHandler PositionReset;

        public bool ContainsKey(object key)
        {
            return m_Mappings.ContainsKey(key);
        }

        public Coordinates this[object key]
        {
            get
            {
                if (key == null)
                    throw new ApplicationException("PositionProvider, indexer received an null key");

                // A missing key yields (-1, -1) rather than throwing, so callers can detect an
                // unplaced item.
                var lc = new Coordinates(-1, -1);
                if (m_Mappings.ContainsKey(key))
                    lc = (Coordinates) m_Mappings[key];
                return lc;
            }
            set
            {
                // The previous position is read before storing; unmapped keys report (-1, -1).
                var x = m_Mappings.ContainsKey(key) ? (Coordinates) m_Mappings[key] : new Coordinates(-1, -1);
                m_Mappings[key] = value;
                // Handlers receive the key, the old position and the new one; there is no equality
                // check, so the event fires even when the value is unchanged.
                if (PositionChanged != null)
                    PositionChanged(key, x, value);
            }
        }

        public object[] GetItemKeys()
        {
            // Returns a copied array, so callers can iterate it while the table changes.
            var keys = new object[m_Mappings.Count];
            m_Mappings.Keys.CopyTo(keys, 0);
            return keys;
        }


        #endregion

        #endregion

        #region Properties

        public string KeyField { get; set; }

        #endregion

        #region Member Variables / Collections

        private readonly Hashtable m_Mappings = new Hashtable();

        #endregion

        #region Methods

        /// <summary>
        /// iNumOfCols must be nonzero, because the return value always divides by it.
        /// </summary>
        public int AddRemoveDevices(IList<Guid> deviceIDs, int iNumOfCols)
        {
            // A sorted copy lets each existing key be checked by binary search. Keys are first
            // copied to an ArrayList because removing entries while enumerating the Hashtable
            // would throw.
            var lSortedDeviceIDs = deviceIDs.ToList();
            lSortedDeviceIDs.Sort();
            var keys = new ArrayList(m_Mappings.Keys);
            foreach (Guid key in keys)
                if (lSortedDeviceIDs.BinarySearch(key) < 0)
                    m_Mappings.Remove(key);

            int iCount = 0, iRows = 0;

            // iRows ends as the largest Y among the remaining entries, or 0 if there are none.
            foreach (object key in m_Mappings.Keys)
            {
                var c = (Coordinates) m_Mappings[key];
                if (c.Y >= iRows)
                    iRows = c.Y;
            }

            // When some devices are already placed and the list is longer than the table, new
            // devices start two rows below the highest kept row.
            if (m_Mappings.Count > 0 && lSortedDeviceIDs.Count > m_Mappings.Count)
                iRows += 2;

            // The unsorted list is read again so new devices are placed in the caller's order.
            lSortedDeviceIDs = deviceIDs.ToList();
            foreach (Guid iD in lSortedDeviceIDs)
                if (!m_Mappings.Contains(iD))
                {
                    // Example: with 3 columns and iRows 3, the fourth new device (iCount 3) goes
                    // to (0, 4).
                    AddEntry(iD, new Coordinates(iCount%iNumOfCols, iRows + iCount/iNumOfCols));
                    iCount++;
                }

            // iCount becomes the index of the last placed device; it stays 0 when nothing was
            // added.
            if (iCount > 0)
                iCount--;

            // Example: 5 new devices, 3 columns and iRows 0 give iCount 4, and 4/3 = 1, so the
            // method returns 2.
            return iRows + (iCount/iNumOfCols) + 1;
        }

        #endregion

        #region Serialisation

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        private const string MAPPINGS = "m_Mappings";

        #region ISerializable Members

        public void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // KeyField is not stored, so it is null after deserialization.
            info.AddValue(MAPPINGS, m_Mappings);
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected PositionProvider(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            m_Mappings = info.GetValue(MAPPINGS, typeof (Hashtable)) as Hashtable;
        }

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Raises PositionReset with empty arguments only when there is a subscriber.
        /// </summary>
        private void FirePositionReset()
        {
            if (PositionReset != null)
                PositionReset(this, EventArgs.Empty);
        }

        #endregion

        #region Other

        /// <summary>
        /// Null keys and keys already present are ignored, so an existing position is never
        /// overwritten. Unlike the indexer, this raises no PositionChanged.
        /// </summary>
        private void AddEntry(object key, Coordinates coordinates)
        {
            if (key == null)
                return;

            if (!m_Mappings.Contains(key))
                m_Mappings.Add(key, coordinates);
        }
        #endregion
    }
}
