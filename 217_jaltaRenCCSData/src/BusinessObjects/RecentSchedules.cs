/*
 * Keeps a most-recently-used list of up to eight schedule rows, mirrored by two dictionaries that
 * map position to ScheduleID and back. rebuildIndexes regenerates both dictionaries after every
 * change. Every ListChanged the class raises, including its own Reset during Initialize, also runs
 * RecentSchedules_ListChanged, which serializes the IDs to XML and stores them as preference 53 on
 * the server and in the local preference row. Initialize restores the list from that preference
 * and only then attaches the table listeners, so loads and deletions are not tracked until it has
 * been called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class RecentSchedules : IList<ConfigurationData.tblScheduleRow>
    {
        public event ListChangedEventHandler ListChanged;
        protected void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
                ListChanged(this, e);
        }
        #region Variables & Constants
        /// <summary>
        /// The cap is kept by rebuildIndexes truncating the list and by Add dropping the last
        /// entry.
        /// </summary>
        private const int c_maxItems = 8;
        private List<ConfigurationData.tblScheduleRow> m_recentSchedules;
        /// <summary>
        /// Both dictionaries must describe the same entries as m_recentSchedules, which is why
        /// every mutating method ends with rebuildIndexes.
        /// </summary>
        private Dictionary<int, Guid> m_scheduleIDIndex;
        private Dictionary<Guid, int> m_positionIndex;
        #endregion
        #region Constructor
        public RecentSchedules()
        {
            m_recentSchedules = new List<ConfigurationData.tblScheduleRow>();
            m_scheduleIDIndex = new Dictionary<int, Guid>();
            m_positionIndex = new Dictionary<Guid, int>();
            this.ListChanged += RecentSchedules_ListChanged;
        }

        void RecentSchedules_ListChanged(object sender, ListChangedEventArgs e)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<Guid>));
            StringWriter sw = new StringWriter();
            // Saves the keys of m_positionIndex, that is, the IDs currently held, as an XML
            // List<Guid>.
            xs.Serialize(sw, new List<Guid>(m_positionIndex.Keys));
            sw.Close();
            string m_recentScheduleStrings = sw.ToString();

            //Push To Server
            RemoteDataAccessManager.UpdateEmployeePreference(53, m_recentScheduleStrings);
            //Update Local Data
            ConfigurationData.tblPreferenceRow pr = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(53);
            pr.Value = m_recentScheduleStrings;
            // Accepting right after the write keeps the local preference row from showing as a
            // pending edit.
            pr.AcceptChanges();
        }

        private void addListeners()
        {
            // Called from Initialize; each further call would attach both handlers again.
            SchedulingData.Instance.ConfigurationData.tblSchedule.RowChanged += tblSchedule_RowChanged;
            SchedulingData.Instance.TimeEventData.tblLoadedSchedule.RowChanged += tblLoadedSchedule_RowChanged;
        }

        private void tblSchedule_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // An in-place edit of a listed schedule is reported as ItemChanged at its position;
            // other schedules are ignored.
            if (e.Action == DataRowAction.Change)
            {
                Guid scheduleID = (Guid)e.Row[SchedulingData.Instance.ConfigurationData.tblSchedule.ScheduleIDColumn.ColumnName];
                if (m_positionIndex.ContainsKey(scheduleID))
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, m_positionIndex[scheduleID]));
                }
            }
            else
            {
                // Any other action drops entries whose ScheduleID no longer resolves in
                // tblSchedule. Walking from the end means m_scheduleIDIndex, built before the
                // loop, still gives the right ID for every lower position after a removal.
                bool m_changed = false;
                for (int i = m_recentSchedules.Count - 1; i > -1; i--)
                {
                    if (SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(m_scheduleIDIndex[i]) == null)
                    {
                        m_recentSchedules.RemoveAt(i);
                        m_changed = true;
                    }
                }
                if (m_changed)
                {
                    rebuildIndexes();
                    OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                }
            }
        }

        private void tblLoadedSchedule_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                Guid scheduleID = (Guid)e.Row[SchedulingData.Instance.TimeEventData.tblLoadedSchedule.ScheduleIDColumn.ColumnName];
                // A newly loaded schedule goes to the front; if it is already listed, Insert moves
                // it there.
                Insert(0, SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID));
            }
        }
        public void Initialize()
        {
            ConfigurationData.tblPreferenceRow m_RecentSchedulesPreference = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(53);
            // An empty value leaves the list empty and skips the Reset event, but listeners are
            // still attached below.
            if (m_RecentSchedulesPreference.Value != string.Empty)
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<Guid>));
                StringReader sr = new StringReader(m_RecentSchedulesPreference.Value);
                List<Guid> lstIGuids = new List<Guid>();
                if (!String.IsNullOrEmpty(m_RecentSchedulesPreference.Value))
                {
                    lstIGuids = (List<Guid>)xs.Deserialize(sr);
                }
                if (lstIGuids.Count > 0)
                {
                    foreach (Guid requestedGuid in lstIGuids)
                    {
                        ConfigurationData.tblScheduleRow sr0 = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(requestedGuid);
                        if (sr0 != null)
                        {
                            // IDs with no matching schedule row are dropped silently.
                            m_recentSchedules.Add(sr0);
                        }
                    }
                    rebuildIndexes();
                    OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                }
            }
            addListeners();
        }
        #endregion

        #region IList<tblSchedule Members>

        public int IndexOf(ConfigurationData.tblScheduleRow item)
        {
            // Matches by ScheduleID, not by row reference.
            if (!m_positionIndex.ContainsKey(item.ScheduleID))
                return -1;
            return m_positionIndex[item.ScheduleID];
        }

        public void Insert(int index, ConfigurationData.tblScheduleRow item)
        {
            Guid scheduleID = item.ScheduleID;
            // Any existing copy is removed first so each ID appears once, as rebuildIndexes
            // requires. The removal shifts later entries, so an item moved from position 2 to
            // index 5 lands at 5 of the shortened list.
            if (m_positionIndex.ContainsKey(scheduleID))
            {
                m_recentSchedules.RemoveAt(m_positionIndex[scheduleID]);
            }
            m_recentSchedules.Insert(index, item);
            // Insert applies no cap itself. With eight entries, inserting a new schedule at 0
            // makes nine, and this call drops the last one.
            rebuildIndexes();
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        public void RemoveAt(int index)
        {
            // An index at or past the end is ignored and raises no event.
            if (index >= m_recentSchedules.Count)
                return;
            m_recentSchedules.RemoveAt(index);
            rebuildIndexes();
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        public ConfigurationData.tblScheduleRow this[int index]
        {
            get
            {
                return m_recentSchedules[index];
            }
            set
            {
            }
        }

        #endregion

        #region ICollection<tblSchedule Members>

        public void Add(ConfigurationData.tblScheduleRow item)
        {
            if (m_positionIndex.ContainsKey(item.ScheduleID))
            {
                int index = m_positionIndex[item.ScheduleID];
                m_recentSchedules.RemoveAt(index);
            }
            // Appends at the end; when the list is full, the last entry is dropped first. For
            // example, entries A–H followed by Add(I) give A–G, I.
            if (m_recentSchedules.Count >= c_maxItems)
                m_recentSchedules.RemoveAt(m_recentSchedules.Count - 1);
            m_recentSchedules.Add(item);
            rebuildIndexes();
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, m_recentSchedules.Count - 1));
        }

        public void Clear()
        {
            m_recentSchedules.Clear();
            rebuildIndexes();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public bool Contains(ConfigurationData.tblScheduleRow item)
        {
            return m_positionIndex.ContainsKey(item.ScheduleID);
        }

        public void CopyTo(ConfigurationData.tblScheduleRow[] array, int arrayIndex)
        {
            m_recentSchedules.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return m_recentSchedules.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(ConfigurationData.tblScheduleRow item)
        {
            // The position is taken before removal so ItemDeleted can report where the item was,
            // and no event fires if the ID was not listed. List.Remove matches the row object
            // itself.
            int index = m_positionIndex.ContainsKey(item.ScheduleID) ? m_positionIndex[item.ScheduleID] : -1;
            bool remove = m_recentSchedules.Remove(item);
            rebuildIndexes();
            if (index > -1)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
            return remove;
        }

        #endregion

        #region IEnumerable<tblSchedule Members>

        public IEnumerator<ConfigurationData.tblScheduleRow> GetEnumerator()
        {
            return m_recentSchedules.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_recentSchedules.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Refills both dictionaries from list order and cuts off entries past the eighth.
        /// Dictionary.Add throws if a ScheduleID appears twice, so callers must keep IDs unique.
        /// </summary>
        private void rebuildIndexes()
        {
            m_scheduleIDIndex.Clear();
            m_positionIndex.Clear();
            for (int cPosition = 0; cPosition < m_recentSchedules.Count; cPosition++)
            {
                if (cPosition < c_maxItems)
                {
                    m_scheduleIDIndex.Add(cPosition, m_recentSchedules[cPosition].ScheduleID);
                    m_positionIndex.Add(m_recentSchedules[cPosition].ScheduleID, cPosition);
                }
                else
                {
                    m_recentSchedules.RemoveRange(cPosition, m_recentSchedules.Count - cPosition);
                    return;
                }
            }
        }
    }
}
