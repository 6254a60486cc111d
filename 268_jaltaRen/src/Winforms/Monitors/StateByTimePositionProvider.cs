/*
 * Arranges the agent devices of a monitor's data table into display columns by agent state and
 * keeps each column sorted by when the current state began. It reports each device's (column, row)
 * coordinates to a host through IPositionProvider. Setting DataContainer loads every displayed row
 * that has a state into per-column SortedLists keyed by ByTimeSortKey, rebuilds the device-to-key
 * and device-to-coordinate dictionaries, subscribes to the table's row events and raises
 * PositionReset. Later row adds, changes and deletes update the lists and dictionaries step by
 * step, and raise PositionChanged for each item that moves unless SuspendPositionChanged is set.
 * The lists and both dictionaries must stay in step: a device appears at most once, at the
 * coordinates its list position gives.
 */
namespace jaltaRen.WinForms.Monitors
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using jaltaRen.WinForms.CustomControls;
    using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
    using jaltaRen.Realtime;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.Framework.Common.Data;

    public class StateByTimePositionProvider : IPositionProvider, IDisposable
    {
        #region Definitions
        /// <summary>
        /// Orders sort keys within one column: identical keys give 0; otherwise logged-out keys
        /// come before UNKNOWN ones, then keys are ordered by EventStartedAt, then by device key.
        /// One instance is shared by every list, so changing SortLoggedOutLongestFirst affects all
        /// of them at once, and the owner rebuilds the LoggedOff list afterwards because a
        /// SortedList does not re-sort entries it already holds.
        /// </summary>
        protected class ByTimeComparer : IComparer<ByTimeSortKey>
        {
            public ByTimeComparer(bool sortLoggedOutLongestFirst)
            {
                this.SortLoggedOutLongestFirst = sortLoggedOutLongestFirst;
            }

            /// <summary>
            /// Gets or sets a value indicating whether or not to sort 
            /// logged off entries so that longest is at the top of the list.
            /// </summary>
            public bool SortLoggedOutLongestFirst { get; set; }

            /// <summary>
            /// Compare two sort key objects together using standard IComparer
            /// logic from the .NET library.
            /// </summary>
            /// <param name="firstSortKey">the object inspected for an ordinal number relative to the obj being compared to.</param>
            /// <param name="secondSortKey">the object to which firstSortKey is being compared.</param>
            /// <returns>
            /// 0 if both items considered equal. not 0 means unequal.
            /// If not 0 then -1 means that firstSortKey comes before secondSortKey. +1 means the reverse.
            /// </returns>
            public int Compare(ByTimeSortKey firstSortKey, ByTimeSortKey secondSortKey)
            {
                int lResult = 0;

                // Struct Equals compares all three fields, so a key from another device with the
                // same state and start time is still unequal.
                if (!firstSortKey.Equals(secondSortKey))
                {
                    // compareState separates only UNKNOWN from LOGGED_OUT; every other pair of
                    // states returns 0, so different states sharing a column interleave purely by
                    // start time.
                    lResult = compareState(firstSortKey.State, secondSortKey.State);

                    if (lResult == 0)
                    {
                        // Example: logged-out keys started at t=5 and t=10. With the flag false,
                        // Compare(t5, t10) returns t10.CompareTo(t5) = +1, so the t=10 entry (most
                        // recent logout) is listed first; with the flag true the ascending branch
                        // puts t=5 (longest logged out) first.
                        if ((firstSortKey.State == (sbyte)(eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT)) && (!SortLoggedOutLongestFirst))
                        {
                            lResult = secondSortKey.EventStartedAt.CompareTo(firstSortKey.EventStartedAt);
                        }
                        else
                        {
                            // Ascending, so the device that entered its state earliest, the one
                            // longest in that state, sits at row 0.
                            lResult = firstSortKey.EventStartedAt.CompareTo(secondSortKey.EventStartedAt);
                        }
                    }

                    if (lResult == 0)
                    {
                        // The device key tie-break keeps keys from different devices distinct;
                        // SortedList.Add throws on a key that compares as 0 to one already
                        // present.
                        lResult = firstSortKey.DevicePKey.CompareTo(secondSortKey.DevicePKey);
                    }
                }

                return lResult;
            }

            /// <summary>
            /// Returns +1 for (UNKNOWN, LOGGED_OUT), -1 for (LOGGED_OUT, UNKNOWN) and 0 for every
            /// other pair, so within the LoggedOff column known logouts come before unknown states.
            /// </summary>
            private static int compareState(sbyte firstStateValue, sbyte secondStateValue)
            {
                int lResult = 0;
                eAGENT_STATES lFirstState = (eAGENT_STATES)firstStateValue;
                eAGENT_STATES lSecondState = (eAGENT_STATES)secondStateValue;
                if ((lFirstState == eAGENT_STATES.UNKNOWN) || (lFirstState == eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT))
                {
                    if ((lFirstState == eAGENT_STATES.UNKNOWN) && (lSecondState == eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT))
                    {
                        lResult = 1;
                    }
                    else if ((lFirstState == eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT) && (lSecondState == eAGENT_STATES.UNKNOWN))
                    {
                        lResult = -1;
                    }
                }
                return lResult;
            }
        }

        /// <summary>
        /// Immutable key stored per device: the raw sbyte state, the time that state began and the
        /// device's Guid. It is both the SortedList key and the snapshot that the row-change
        /// handler compares against a fresh key to decide whether a row must move.
        /// </summary>
        protected struct ByTimeSortKey
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ByTimeSortKey"/> struct.
            /// Init an instance of this struct with the device PK, eventStarted value, and the status of the device as well.
            /// </summary>
            public ByTimeSortKey(sbyte state, DateTime eventStartedAt, Guid devicePKey)
            {
                m_state = state;
                m_eventStartedAt = eventStartedAt;
                m_devicePKey = devicePKey;
            }

            public sbyte State
            {
                get { return m_state; }
            }

            public DateTime EventStartedAt
            {
                get { return m_eventStartedAt; }
            }

            public Guid DevicePKey
            {
                get { return m_devicePKey; }
            }


            /// <summary>
            /// Describes the sort key object.
            /// </summary>
            /// <returns>The device key, state and event start time, separated by commas.</returns>
            public override string ToString()
            {
                return string.Format("{0},{1},{2}", DevicePKey, State, EventStartedAt);
            }

            private readonly Guid m_devicePKey;
            private readonly DateTime m_eventStartedAt;
            private readonly sbyte m_state;
        }

        /// <summary>
        /// Logical display columns. The list index used in coordinates is a column's position in
        /// mColumnOrder, not this ordinal; Unknown marks states that have no column.
        /// </summary>
        public enum Columns
        {
            Unknown = -1,
            OnAcd = 0,                  // note that mStateLists are built around this ordinal position.
            Idle = 1,                   // when you change these values, also change the default column order array.
            OnNonAcd = 2,
            Unavailable = 3,
            LoggedInNotPresent = 4,
            LoggedOff = 5,
        }
        #endregion

        #region Member Fields
        /// <summary>
        /// Shared by every sorted list in mStateLists.
        /// </summary>
        private readonly ByTimeComparer mByTimeComparer;
        /// <summary>
        /// Device Guid to (X = index into mStateLists, Y = row within that list); must match each
        /// list's current order, and is what the host reads through the indexer.
        /// </summary>
        private readonly Dictionary<Guid, Coordinates> m_coordinatesPerDevice;
        private DataTable mDataContainer;
        private readonly string m_eventStartedAtField;
        /// <summary>
        /// Key each device was inserted under; used to detect changes and to tell tracked from
        /// untracked devices, kept in step with m_coordinatesPerDevice.
        /// </summary>
        private readonly Dictionary<Guid, ByTimeSortKey> m_sortKeyPerDevice;
        private string m_stateField;
        /// <summary>
        /// One SortedList per list index as returned by GetColumnIndexFor.
        /// </summary>
        private readonly List<SortedList<ByTimeSortKey, DataRow>> mStateLists;
        /// <summary>
        /// While true, row events still update lists and coordinates but raise no PositionChanged.
        /// </summary>
        private bool m_suspendPositionChanged;
        private readonly IAgentQuery mAgentQuery;
        private readonly MonitorState mMonitorState;
        /// <summary>
        /// A Columns value's position here is its list index; a value absent from it gives -1, so
        /// rows mapped to it are not placed.
        /// </summary>
        private readonly List<Columns> mColumnOrder;
        private static readonly Columns[] cDefaultOrder = new Columns[]
                                                              {
                                                                  Columns.OnAcd,
                                                                  Columns.Idle,
                                                                  Columns.OnNonAcd,
                                                                  Columns.Unavailable,
                                                                  Columns.LoggedInNotPresent,
                                                                  Columns.LoggedOff,
                                                              };
        #endregion
        #region Constructors
        /// <summary>
        /// Uses the default column order and passes no agent query.
        /// </summary>
        public StateByTimePositionProvider(
            DataTable dataContainer,
            string keyField,
            string stateField,
            string eventStartedAtField,
            bool sortLoggedOutLongestFirst,
            bool suspendPositionChanged,
            MonitorState aMonitorState)
            : this(dataContainer, keyField, stateField, eventStartedAtField, sortLoggedOutLongestFirst, suspendPositionChanged, null, cDefaultOrder, aMonitorState)
        {
        }

        public StateByTimePositionProvider(
            DataTable dataContainer,
            string keyField,
            string stateField,
            string eventStartedAtField,
            bool sortLoggedOutLongestFirst,
            bool suspendPositionChanged,
            IAgentQuery aAgentQuery,
            IEnumerable<Columns> aColumnOrder,
            MonitorState aMonitorState)
        {
            // Fields are set before DataContainer is assigned at the end, because that setter
            // reads the key, state and time fields, the monitor state, the column order and the
            // lists to do its first load.
            KeyField = keyField;
            m_stateField = stateField;
            m_eventStartedAtField = eventStartedAtField;
            m_suspendPositionChanged = suspendPositionChanged;
            mAgentQuery = aAgentQuery;
            mMonitorState = aMonitorState;
            // Copied, so later changes to the caller's sequence do not shift columns.
            mColumnOrder = new List<Columns>(aColumnOrder);

            mByTimeComparer = new ByTimeComparer(sortLoggedOutLongestFirst);
            mStateLists = new List<SortedList<ByTimeSortKey, DataRow>>
                              {
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                                  new SortedList<ByTimeSortKey, DataRow>(mByTimeComparer),
                              };
            m_sortKeyPerDevice = new Dictionary<Guid, ByTimeSortKey>();
            m_coordinatesPerDevice = new Dictionary<Guid, Coordinates>();

            DataContainer = dataContainer;
        }
        #endregion
        #region Host Interface

        public bool ContainsKey(object key)
        {
            // Unboxes key as Guid; a key of another type throws InvalidCastException.
            return m_coordinatesPerDevice.ContainsKey((Guid)key);
        }

        public Coordinates this[object key]
        {
            get
            {
                // Untracked devices get (-1,-1), the same coordinate PositionChanged uses to mean
                // off the grid.
                Coordinates lResult = new Coordinates(-1, -1);
                if (m_coordinatesPerDevice.ContainsKey((Guid)key))
                {
                    lResult = m_coordinatesPerDevice[(Guid)key];
                }
                return lResult;
            }
            // Positions come only from the data, so assigned values are discarded.
            set
            {
            }
        }

        public object[] GetItemKeys()
        {
            object[] lResult = new object[0];
            // While suspended the host gets no keys; leaving suspension raises PositionReset so it
            // asks again.
            if (!SuspendPositionChanged)
            {
                lResult = new object[m_coordinatesPerDevice.Count];

                Guid[] DevicePkeys = new Guid[m_coordinatesPerDevice.Count];
                // Keys come in dictionary enumeration order, not by column or row.
                m_coordinatesPerDevice.Keys.CopyTo(DevicePkeys, 0);
                for (int lIndex = 0; lIndex < m_coordinatesPerDevice.Count; lIndex++)
                {
                    lResult[lIndex] = DevicePkeys[lIndex];
                }
            }
            return lResult;
        }

        public string KeyField { get; set; }

        public event PositionChangedHandler PositionChanged;
        public event EventHandler PositionReset;

        #endregion
        #region Business Logic Properties

        public virtual bool SortLoggedOutLongestFirst
        {
            get
            {
                return mByTimeComparer.SortLoggedOutLongestFirst;
            }
            set
            {
                if (mByTimeComparer.SortLoggedOutLongestFirst != value) // changed
                {
                    // Suspended so the rebuild raises no per-item events; resuming at the end
                    // raises one PositionReset instead.
                    SuspendPositionChanged = true;

                    // reverse order the LoggedOff column, but all others remain the same.
                    // need to create a new list with the updated sort info.
                    mByTimeComparer.SortLoggedOutLongestFirst = value;
                    // Copying into a new SortedList re-sorts the entries with the changed
                    // comparer; the old list would keep its old order. Other columns are left as
                    // they are because only logged-out keys read the flag.
                    mStateLists[GetColumnIndexFor(Columns.LoggedOff)] = new SortedList<ByTimeSortKey, DataRow>(
                        mStateLists[GetColumnIndexFor(Columns.LoggedOff)],
                        mByTimeComparer);

                    // Every row index in the LoggedOff column may have changed, so both
                    // dictionaries are rebuilt from the lists.
                    RefreshIndexLists();

                    SuspendPositionChanged = false;
                }
            }
        }

        public int NumberOfAgentsOnACD
        {
            // Each count is the size of that column's list.
            get { return mStateLists[GetColumnIndexFor(Columns.OnAcd)].Count; }
        }

        public int NumberOfAgentsIdle
        {
            get { return mStateLists[GetColumnIndexFor(Columns.Idle)].Count; }
        }

        public int NumberOfAgentsNonACD
        {
            get { return mStateLists[GetColumnIndexFor(Columns.OnNonAcd)].Count; }
        }

        public int NumberOfAgentsUnavailable
        {
            get { return mStateLists[GetColumnIndexFor(Columns.Unavailable)].Count; }
        }

        public int NumberOfAgentsLogOff
        {
            get { return mStateLists[GetColumnIndexFor(Columns.LoggedOff)].Count; }
        }

        public int NumberOfAgentsLoggedOnNotPresent
        {
            get { return mStateLists[GetColumnIndexFor(Columns.LoggedInNotPresent)].Count; }
        }

        public bool SuspendPositionChanged
        {
            get
            {
                return m_suspendPositionChanged;
            }
            set
            {
                // Only a change from true to false raises PositionReset; assigning the current
                // value does nothing.
                if (value != m_suspendPositionChanged)
                {
                    m_suspendPositionChanged = value;
                    if (!m_suspendPositionChanged)
                    {
                        FirePositionReset();
                    }
                }
            }
        }

        public string StateField
        {
            get
            {
                return m_stateField;
            }
            set
            {
                m_stateField = value;
            }
        }

        public string EventStartedAtField
        {
            get
            {
                return m_eventStartedAtField;
            }
        }

        public DataTable DataContainer
        {
            get
            {
                return mDataContainer;
            }
            set
            {
                if (mDataContainer != null)
                {
                    // Detached first so the previous table's events no longer reach this provider.
                    mDataContainer.RowChanged -= OnDataContainerRowChanged;
                    mDataContainer.RowDeleting -= OnDataContainerRowDeleting;
                    mDataContainer.TableCleared -= OnDataContainerCleared;
                }
                mDataContainer = value;
                // Lists are emptied even when the new value is null.
                foreach (SortedList<ByTimeSortKey, DataRow> lRows in mStateLists)
                {
                    lRows.Clear();
                }

                if (mDataContainer != null)
                {
                    // Only rows DataSetUtil.IsAccessible accepts, for devices the monitor state
                    // currently displays and with a non-null state, are placed; rows whose state
                    // maps to no column (index -1) are skipped.
                    foreach (DataRow dataRow in mDataContainer.AsEnumerable().Where(DataSetUtil.IsAccessible))
                    {
                        var deviceId = GetDeviceIdFrom(dataRow);
                        if (mMonitorState.GetDisplayedDevices().Contains(deviceId)
                            && !dataRow.IsNull(m_stateField)
                            )
                        {
                            int columnIndexByTime = GetColumnIndexFor((eAGENT_STATES)dataRow[m_stateField], deviceId);
                            if (columnIndexByTime > -1)
                            {
                                var lstatelist = mStateLists[columnIndexByTime];
                                // Add throws if two rows produce an equal key, that is the same
                                // device, state and start time.
                                lstatelist.Add
                                    (
                                        new ByTimeSortKey(
                                            (sbyte)dataRow[m_stateField],
                                            (DateTime)dataRow[m_eventStartedAtField],
                                            deviceId),
                                        dataRow);
                            }
                        }

                    }

                    // Coordinates are derived in one pass after all inserts, since each insert can
                    // shift the rows below it. Handlers are attached only after the load, then
                    // PositionReset tells the host to re-read everything.
                    RefreshIndexLists();
                    mDataContainer.RowChanged += OnDataContainerRowChanged;
                    mDataContainer.RowDeleting += OnDataContainerRowDeleting;
                    mDataContainer.TableCleared += OnDataContainerCleared;
                    FirePositionReset();
                }
            }
        }
        #endregion

        /// <summary>
        /// IPositionProvider: devices sit in the column of their state, ordered by time, so the
        /// displayed devices (the monitor state's, which aDeviceIDs lists) are placed again from the
        /// data and the column count is not used. Returns the rows needed: the longest column.
        /// </summary>
        public int AddRemoveDevices(IList<Guid> aDeviceIDs, int aNumOfCols)
        {
            // Self-assignment detaches and re-attaches the three row handlers, so none is doubled,
            // and rebuilds every column from the current displayed-device set.
            DataContainer = mDataContainer;
            int rows = 0;
            // Example: column counts 3, 0 and 5 give 5 rows.
            foreach (SortedList<ByTimeSortKey, DataRow> lRows in mStateLists)
            {
                if (lRows.Count > rows)
                    rows = lRows.Count;
            }
            return rows;
        }

        #region Business Logic Methods
        /// <summary>
        /// Rebuilds both dictionaries from scratch: X is the list's index and Y the row index.
        /// Dictionary.Add throws if a device sits in two lists, which the handlers avoid by
        /// removing a device before re-adding it.
        /// </summary>
        private void RefreshIndexLists()
        {
            m_sortKeyPerDevice.Clear();
            m_coordinatesPerDevice.Clear();
            for (int lStateIndex = 0; lStateIndex < mStateLists.Count; lStateIndex++)
            {
                SortedList<ByTimeSortKey, DataRow> lStateList = mStateLists[lStateIndex];

                for (int lRowIndex = 0; lRowIndex < lStateList.Count; ++lRowIndex)
                {
                    var lDeviceId = (Guid)lStateList.Values[lRowIndex][KeyField];
                    m_sortKeyPerDevice.Add(lDeviceId, lStateList.Keys[lRowIndex]);
                    m_coordinatesPerDevice.Add(lDeviceId,
                                               new Coordinates(lStateIndex, lRowIndex));
                }
            }
        }

        private void FirePositionReset()
        {
            // An event with no subscribers is null, hence the check.
            if (PositionReset != null)
            {
                PositionReset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns -1 when the column is not in mColumnOrder. Example: with order [LoggedOff,
        /// OnAcd], OnAcd gives 1.
        /// </summary>
        private int GetColumnIndexFor(Columns aColumn)
        {
            var index = mColumnOrder.IndexOf(aColumn);
            return index;
        }

        /// <summary>
        /// Reads the agent's AvailableState text from the monitor's AgentState table, staying
        /// Unknown when the agent has no row there. It then picks the default column for the state,
        /// applies presence remapping and converts the column to a list index.
        /// </summary>
        private int GetColumnIndexFor(eAGENT_STATES state, Guid aAgent)
        {
            var aAvailableState = AgentAvailableState.Unknown; 
            var aAgentStateRow = mMonitorState.DeviceData.AgentState.FindByPkey(aAgent);
            if (aAgentStateRow != null)
            {
                Enum.TryParse(((DataRow)aAgentStateRow)["AvailableState"].ToString(), out aAvailableState);
            }
            return GetColumnIndexFor(RemapColumn(GetDefaultColumnFor(state, aAvailableState), aAgent));
        }

        /// <summary>
        /// Only when ShouldRemap agrees, a column other than LoggedOff or Unknown becomes
        /// LoggedInNotPresent if the agent query reports the agent not present. Example: an Idle
        /// agent who is not present is shown under LoggedInNotPresent.
        /// </summary>
        private Columns RemapColumn(Columns aColumn, Guid aAgent)
        {
            var lColumn = aColumn;
            if (ShouldRemap(aColumn))
            {
                if (lColumn != Columns.LoggedOff && lColumn != Columns.Unknown)
                {
                    // remap available columns to notAvail column depending on a agentQuery.
                    lColumn = mAgentQuery.IsPresent(aAgent)
                                  ? lColumn
                                  : Columns.LoggedInNotPresent;
                }
            }
            return lColumn;
        }

        /// <summary>
        /// False unless the monitor helper is an AgentStateMonitorHelper whose ShouldRemap returns
        /// true for this column and monitor state.
        /// </summary>
        private bool ShouldRemap(Columns aColumn)
        {
            var helper = this.mMonitorState.MonitorHelper as AgentStateMonitorHelper;
            return helper != null && helper.ShouldRemap(aColumn, mMonitorState);
        }

        private static Columns GetDefaultColumnFor(eAGENT_STATES aState, AgentAvailableState availableState)
        {
            // LOGGED_IN_AVAILABLE is decided by the available state before the switch: DIALING
            // puts it with OnAcd, anything else with Unavailable.
            if (aState == eAGENT_STATES.LOGGED_IN_AVAILABLE)
            {
                if (availableState == AgentAvailableState.DIALING)
                {
                    return Columns.OnAcd;
                }
                else
                {
                    return Columns.Unavailable;
                }
            }
            switch (aState)
            {
                case eAGENT_STATES.ONLINE_AVAILABLE:
                case eAGENT_STATES.WORK_HOME:
                case eAGENT_STATES.OUTSIDE_ACD_HOME:
                    return Columns.OnAcd;
                case eAGENT_STATES.OFFLINE:
                    return Columns.Idle;
                case eAGENT_STATES.OTHER_HOLD:
                case eAGENT_STATES.RECALL_HOLD:
                case eAGENT_STATES.OTHER_DIALING:
                case eAGENT_STATES.OTHER:
                    return Columns.OnNonAcd;
                case eAGENT_STATES.ONLINE_WORK:
                case eAGENT_STATES.LOGGED_IN_AVAILABLE:
                case eAGENT_STATES.LOGGED_IN_WORK:
                case eAGENT_STATES.OUTSIDE_HOME:
                    return Columns.Unavailable;
                case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT:
                    return Columns.LoggedInNotPresent;
                case eAGENT_STATES.UNKNOWN:
                case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT:
                    return Columns.LoggedOff;
            }
            // States not listed get Unknown, which the default order lacks, so such rows are not
            // placed.
            return Columns.Unknown;
        }
        #endregion
        #region Business Logic Event Handlers

        /// <summary>
        /// Untracked devices (new rows, or changed rows not yet placed) take the insert path.
        /// Tracked devices take the move path, which removes and re-inserts a device only when its
        /// key or target column differs. Detached rows and devices the monitor does not display are
        /// ignored.
        /// </summary>
        private void OnDataContainerRowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Row.RowState != DataRowState.Detached)
            {
                var deviceId = GetDeviceIdFrom(e.Row);
                if (mMonitorState.GetDisplayedDevices().Contains(deviceId))
                {
                    if (e.Action == DataRowAction.Add
                        || (e.Action == DataRowAction.Change && !m_sortKeyPerDevice.ContainsKey(deviceId)))
                    {
                        // A row without a state stays untracked; a later change that gives it a
                        // state will insert it.
                        if (e.Row.IsNull(m_stateField))
                        {
                            return;
                        }

                        var itemSortKey = new ByTimeSortKey((sbyte)e.Row[m_stateField],
                                                            (DateTime)e.Row[m_eventStartedAtField],
                                                            deviceId);

                        var columnIndexByTime = GetColumnIndexFor((eAGENT_STATES)e.Row[m_stateField], this.GetDeviceIdFrom(e.Row));
                        // A state with no column leaves the device untracked.
                        if (columnIndexByTime < 0)
                        {
                            return;
                        }
                        var lStateList = mStateLists[columnIndexByTime];

                        lStateList.Add(itemSortKey, e.Row);

                        // SortedList finds the index by binary search with the shared comparer.
                        int lItemRowIndex = lStateList.IndexOfKey(itemSortKey);
                        var itemCoordinate = new Coordinates(columnIndexByTime, lItemRowIndex);

                        m_sortKeyPerDevice.Add(deviceId, itemSortKey);
                        m_coordinatesPerDevice.Add(deviceId, itemCoordinate);

                        // now update keys and coordinates for others in the list.
                        var deviceKeyColumn = lStateList.Values.Count > 0 ? lStateList.Values[0].Table.Columns[KeyField].Ordinal : 0;
                        // Every row below the insert point moved down one; rows above it keep
                        // their coordinates.
                        for (int lStateRowIndex = lItemRowIndex + 1; lStateRowIndex < lStateList.Count; lStateRowIndex++)
                        {
                            var otherDeviceId = (Guid)lStateList.Values[lStateRowIndex][deviceKeyColumn];
                            var updatedCoordinate = new Coordinates(columnIndexByTime, lStateRowIndex);
                            m_coordinatesPerDevice[otherDeviceId] = updatedCoordinate;
                        }

                        if (PositionChanged != null && !SuspendPositionChanged)
                        {
                            // Events run bottom-up, so each row moves into a slot its lower
                            // neighbour has already left. Example: inserting at row 1 of a list
                            // that now has 4 rows reports row 3 (from 2), row 2 (from 1), then the
                            // new device from (-1,-1) to row 1.
                            for (int lIndex = lStateList.Count - 1; lIndex > lItemRowIndex; lIndex--)
                            {
                                PositionChanged(
                                    lStateList.Values[lIndex][deviceKeyColumn],
                                    new Coordinates(columnIndexByTime, lIndex - 1),
                                    new Coordinates(columnIndexByTime, lIndex));
                            }

                            PositionChanged(deviceId, new Coordinates(-1, -1), itemCoordinate);
                        }
                    }
                    else if (e.Action == DataRowAction.Change)
                    {
                        ByTimeSortKey originalSortKey = m_sortKeyPerDevice[deviceId];
                        // Recomputed even when the state is unchanged, because the column can also
                        // change through AvailableState or presence remapping.
                        int newStateColumnIndex = (sbyte)GetColumnIndexFor(
                            (eAGENT_STATES)e.Row[m_stateField],
                            deviceId);
                        Coordinates originalCoordinates = m_coordinatesPerDevice[deviceId];
                        var updatedSortKey = new ByTimeSortKey((sbyte)e.Row[m_stateField],
                                                               (DateTime)e.Row[m_eventStartedAtField],
                                                               deviceId);

                        // Nothing moves when neither the key nor the column changed.
                        if (!originalSortKey.Equals(updatedSortKey) || originalCoordinates.X != newStateColumnIndex)
                        {
                            // Remove from original list because either by time or state has changed.
                            var lSourceList = mStateLists[originalCoordinates.X];
                            // Removed at its recorded row, so this relies on the coordinates being
                            // current.
                            lSourceList.RemoveAt(originalCoordinates.Y);
                            m_sortKeyPerDevice.Remove(deviceId);
                            m_coordinatesPerDevice.Remove(deviceId);

                            bool lFireEvent = PositionChanged != null && !SuspendPositionChanged;
                            var deviceKeyColumn = e.Row.Table.Columns[KeyField].Ordinal;
                            if (lFireEvent)
                            {
                                PositionChanged(deviceId, originalCoordinates, new Coordinates(-1, -1));
                            }
                            // now update keys and coordinates for others in the list.
                            for (int lRowIndex = originalCoordinates.Y; lRowIndex < lSourceList.Count; lRowIndex++)
                            {
                                var otherPkey = (Guid)lSourceList.Values[lRowIndex][deviceKeyColumn];
                                Coordinates lOldCoordinates = m_coordinatesPerDevice[otherPkey];
                                var updatedCoordinate = new Coordinates(originalCoordinates.X, lRowIndex);
                                m_coordinatesPerDevice[otherPkey] = updatedCoordinate;
                                if (lFireEvent)
                                {
                                    PositionChanged(otherPkey, lOldCoordinates, updatedCoordinate);
                                }
                            }

                            // A device whose new state has no column stays removed and untracked,
                            // so its next change takes the insert path.
                            if (newStateColumnIndex < 0)
                            {
                                return;
                            }

                            // Now add (possibly back) to the updated list because either by time or state has changed.
                            lSourceList = mStateLists[newStateColumnIndex];
                            lSourceList.Add(updatedSortKey, e.Row);
                            int lRowIndexByTime = lSourceList.IndexOfKey(updatedSortKey);
                            var rowItemCoordinates = new Coordinates(newStateColumnIndex, lRowIndexByTime);
                            m_sortKeyPerDevice.Add(deviceId, updatedSortKey);
                            m_coordinatesPerDevice.Add(deviceId, rowItemCoordinates);

                            // now update keys and coordinates for others in the list.
                            for (int lRowIndex = lRowIndexByTime + 1; lRowIndex < lSourceList.Count; lRowIndex++)
                            {
                                var pkeyFromOtherItem = (Guid)lSourceList.Values[lRowIndex][deviceKeyColumn];
                                var updatedCoordinate = new Coordinates(newStateColumnIndex, lRowIndex);
                                m_coordinatesPerDevice[pkeyFromOtherItem] = updatedCoordinate;
                            }

                            if (PositionChanged != null && !SuspendPositionChanged)
                            {
                                // Bottom-up for the same reason as on insert, ending with the
                                // moved device arriving from (-1,-1).
                                for (int lIndex = lSourceList.Count - 1; lIndex > lRowIndexByTime; lIndex--)
                                {
                                    PositionChanged(
                                        lSourceList.Values[lIndex][KeyField],
                                        new Coordinates(newStateColumnIndex, lIndex - 1),
                                        new Coordinates(newStateColumnIndex, lIndex));
                                }

                                PositionChanged(
                                    deviceId,
                                    new Coordinates(-1, -1),
                                    rowItemCoordinates);
                            }
                        }
                    }
                }
            }
        }

        private Guid GetDeviceIdFrom(DataRow aDataRow)
        {
            // Unboxes the key column; a DBNull key throws InvalidCastException.
            return (Guid)aDataRow[KeyField];
        }

        /// <summary>
        /// Runs before the row is deleted, so its key is still readable, and ignores untracked
        /// devices. After the removal later rows shift up one; the removal event comes first, then
        /// each shifted row is reported moving from Y+1 to Y in increasing order, so every move
        /// lands in a slot just freed.
        /// </summary>
        private void OnDataContainerRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            Guid lDevicePkey = GetDeviceIdFrom(e.Row);
            if (m_coordinatesPerDevice.ContainsKey(lDevicePkey))
            {
                Coordinates itemOriginalCoordinates = m_coordinatesPerDevice[lDevicePkey];
                var sourceList = mStateLists[itemOriginalCoordinates.X];
                sourceList.RemoveAt(itemOriginalCoordinates.Y);
                m_sortKeyPerDevice.Remove(lDevicePkey);
                m_coordinatesPerDevice.Remove(lDevicePkey);

                // now update keys and coordinates for others in the list.
                for (int lRowIndex = itemOriginalCoordinates.Y; lRowIndex < sourceList.Count; lRowIndex++)
                {
                    var otherPkey = (Guid)sourceList.Values[lRowIndex][KeyField];
                    var updatedCoordinate = new Coordinates(itemOriginalCoordinates.X, lRowIndex);
                    m_coordinatesPerDevice[otherPkey] = updatedCoordinate;
                }

                if (PositionChanged != null && !SuspendPositionChanged)
                {
                    PositionChanged(lDevicePkey, itemOriginalCoordinates, new Coordinates(-1, -1));
                    for (int lIndex = itemOriginalCoordinates.Y; lIndex < sourceList.Count; lIndex++)
                    {
                        PositionChanged(
                            sourceList.Values[lIndex][KeyField],
                            new Coordinates(itemOriginalCoordinates.X, lIndex + 1),
                            new Coordinates(itemOriginalCoordinates.X, lIndex));
                    }
                }
            }
        }

        private void OnDataContainerCleared(object sender, DataTableClearEventArgs args)
        {
            // The table is now empty, so emptying the lists and refreshing leaves both
            // dictionaries empty; the host gets one PositionReset instead of per-item events.
            mStateLists.ForEach(rows =>
                {
                    rows.Clear();
                });
            RefreshIndexLists();
            FirePositionReset();
        }

        #endregion
        #region Host Interface
        public void Dispose()
        {
            DataContainer = null; // removes all delegate mappings and watch lists.
        }
        #endregion
    }
}
