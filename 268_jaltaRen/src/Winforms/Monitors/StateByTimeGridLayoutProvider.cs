/*
 * Supplies the grid layout for a state-by-time monitor. Each column is a ColumnPair that holds a
 * header format string and a callback returning a count. ColumnsHeaders formats every header with
 * its current count each time it is read. ColumnCount follows the column list, while RowCount can
 * be set and raises an event when it changes. The default columns bind resource strings to the
 * agent counts of a StateByTimePositionProvider, and serialization writes and reads nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable]
    public class StateByTimeGridLayoutProvider : IGridLayoutProvider, ISerializable
    {
        /// <summary>
        /// Each entry is one grid column, and the list's count is ColumnCount.
        /// </summary>
        private List<ColumnPair> mColumnPairs;

        /// <summary>
        /// Builds the six default columns bound to aPositionProvider's counts.
        /// </summary>
        public StateByTimeGridLayoutProvider(StateByTimePositionProvider aPositionProvider):this(CreateDefaultColumns(aPositionProvider))
        {}

        public StateByTimeGridLayoutProvider(List<ColumnPair> aColumnMap)
        {
            InitLayoutProvier(aColumnMap);
        }

        #region IGridLayoutProvider Members

        public event CountChangedHandler RowCountChanged;
        public event CountChangedHandler ColumnCountChanged;

        public int ColumnCount
        {
            get { return mColumnPairs.Count; }
            // The setter is empty, so the column count changes only through InitLayoutProvier.
            set {}
        }

        private int mRowCount = 1;

        public int RowCount
        {
            get { return mRowCount; }

            set
            {
                // Setting an equal value raises nothing; otherwise handlers receive the new value
                // first and the old value second.
                if (value != mRowCount)
                {
                    int lOldValue = mRowCount;
                    mRowCount = value;
                    if (RowCountChanged != null)
                        RowCountChanged(mRowCount, lOldValue);
                }
            }
        }

        public bool ShowColumnHeaders
        {
            get { return true; }
        }

        public string[] ColumnsHeaders
        {
            get
            {
                var retval = new List<string>(mColumnPairs.Count);
                foreach (var lPair in mColumnPairs)
                {
                    // {0} in the format string takes the count, and the callback runs on every
                    // read, so headers show live values.
                    retval.Add(string.Format(lPair.FormatName,lPair.NumberHandler()));
                }
                return retval.ToArray();
            }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Nothing is stored, so a deserialized instance has no column list.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {}
        #endregion

        public void InitLayoutProvier(StateByTimePositionProvider aPositionProvider)
        {
            InitLayoutProvier(CreateDefaultColumns(aPositionProvider));
        }

        public void InitLayoutProvier(List<ColumnPair> aColumnMap)
        {
            // A null list counts as zero. The event fires only when the count differs, so
            // replacing the list with one of equal length raises nothing.
            int lOldCount = mColumnPairs == null ? 0 : mColumnPairs.Count;
            mColumnPairs = aColumnMap;
            if ((aColumnMap == null ? 0 : aColumnMap.Count) != lOldCount)
                FireColumnCountChanged();
        }

        /// <summary>
        /// mColumnPairs stays null and RowCount stays 1, so InitLayoutProvier must be called before
        /// ColumnCount or ColumnsHeaders are read.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected StateByTimeGridLayoutProvider(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            
        }

        /// <summary>
        /// Each lambda captures positionProvider, so counts are read when headers are built, not
        /// now. Five headers come from the Strings resource and one from the application's
        /// Resources class.
        /// </summary>
        public static List<ColumnPair> CreateDefaultColumns(StateByTimePositionProvider positionProvider)
        {
            var lResourceManager = GetResourceManager();
            var localMap = new List<ColumnPair>
            {
                new ColumnPair(lResourceManager.GetString("ColHeader.ACD"), () => positionProvider.NumberOfAgentsOnACD),
                new ColumnPair(lResourceManager.GetString("ColHeader.Idle"), () => positionProvider.NumberOfAgentsIdle),
                new ColumnPair(lResourceManager.GetString("ColHeader.NonACD"), () => positionProvider.NumberOfAgentsNonACD),
                new ColumnPair(lResourceManager.GetString("ColHeader.Unavailable"), () => positionProvider.NumberOfAgentsUnavailable),
                new ColumnPair(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.LoggedInNotPresentColumn, () => positionProvider.NumberOfAgentsLoggedOnNotPresent),
                new ColumnPair(lResourceManager.GetString("ColHeader.Logoff"), () => positionProvider.NumberOfAgentsLogOff)
            };
            return localMap;
        }

        public static ResourceManager GetResourceManager()
        {
            // Creates a new ResourceManager on each call, which looks up the named Strings
            // resource in the assembly that defines StateByTimePositionProvider.
            return new ResourceManager(
                "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings",
                typeof (StateByTimePositionProvider).Assembly);
        }
        /// <summary>
        /// Returns a column's current count.
        /// </summary>
        public delegate int GetNumberHandler();
        private void FireColumnCountChanged()
        {
            // Passes -1, -1 instead of the real counts, so handlers must read ColumnCount
            // themselves.
            if (ColumnCountChanged != null)
                ColumnCountChanged(-1, -1);

        }
    }
    /// <summary>
    /// Pairs a header format string with the callback that supplies its count; both fields are
    /// fixed at construction.
    /// </summary>
    public class ColumnPair
    {
        public readonly string FormatName;
        public readonly StateByTimeGridLayoutProvider.GetNumberHandler NumberHandler;

        public ColumnPair(string aFormatName,StateByTimeGridLayoutProvider.GetNumberHandler aNumberHandler)
        {
            FormatName = aFormatName;
            NumberHandler = aNumberHandler;
        }
    }
}
