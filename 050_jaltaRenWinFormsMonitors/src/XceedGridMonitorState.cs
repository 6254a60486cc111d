/*
 * Abstract monitor state for Xceed grid views that persists the grid layout as a MemoryStream
 * together with the scrollbar setting, a hashtable of column states and the ColumnManager height.
 * GetObjectData writes all four after the base state. The deserialization constructor requires the
 * layout stream but reads the other three inside try/catch blocks. As a result, streams lacking
 * those entries still load, with a fallback value or the field initialiser.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Microsoft.ApplicationBlocks.UIProcess;
using System.IO;
using Xceed.Grid;
using System.Collections;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// StateObject for the generic Xceed monitor
    /// </summary>
    [Serializable]
    public abstract class XceedGridMonitorState : MonitorState

    {
        /// <summary>
        /// GRIDSTYLE key for the serialized grid style
        /// </summary>
        private const string GRID_STYLE = "GridStyle";
        /// <summary>
        /// Keys must match between GetObjectData and the deserialization constructor; a renamed key
        /// is treated as missing on read.
        /// </summary>
        private const string COLUMN_STATE = "ColumnState";
        private const string POSITION_PROVIDER = "PositionProvider";
        private const string GRID_LAYOUT_PROVIDER = "GridLayoutProvider";
        private const string CARD_LAYOUT_PROVIDER = "CardLayoutProvider";
        private const string GRID_SCROLLBARS = "GridScrollbars";
        private const string COLUMN_MANAGER_HEIGHT = "ColumnManagerHeight";

        #region VARIABLES
        private Hashtable m_columnStateInfo;
        private MemoryStream m_gridStyle;
        private Xceed.Grid.GridScrollBars m_gridScrollbars;
        /// <summary>
        /// 55 pixels is the default for new instances and also survives deserialization when the
        /// stored height is absent, because the catch below leaves the field untouched.
        /// </summary>
        private int m_columnManagerHeight = 55;
        #endregion
        #region CONSTRUCTORS

        public XceedGridMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {

        }
        /// <summary>
        /// Deserializes the <see cref="XceedGridMonitorState"/> from the passed <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected XceedGridMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            // Read without a try block, so a stream lacking GridStyle fails to deserialize, unlike
            // the optional values that follow.
            m_gridStyle = (System.IO.MemoryStream)si.GetValue(GRID_STYLE, typeof(MemoryStream));
          
            // A missing or unreadable scrollbar entry falls back to GridScrollBars.None.
            try
            {
                m_gridScrollbars = (Xceed.Grid.GridScrollBars)si.GetValue(GRID_SCROLLBARS, typeof(Xceed.Grid.GridScrollBars));
            }
            catch (Exception)
            {
                m_gridScrollbars = Xceed.Grid.GridScrollBars.None;
            }
            // If the column state entry is missing, the exception is swallowed and the field stays
            // null, so ColumnStates can return null after loading.
            try
            {
                m_columnStateInfo = si.GetValue(COLUMN_STATE, typeof(Hashtable)) as Hashtable;
            }
            catch (Exception)
            {
            }
            // A missing height keeps the 55-pixel initial value; for example, a stream without
            // ColumnManagerHeight yields ColumnManagerHeight == 55.
            try
            {
                m_columnManagerHeight = (int)si.GetValue(COLUMN_MANAGER_HEIGHT, typeof(int));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves the layout stream and column states null and the height at 55 until the caller
        /// assigns them.
        /// </summary>
        public XceedGridMonitorState()
        {

        }

        public XceedGridMonitorState(Guid taskId) : base(taskId)
        {
        }

        public XceedGridMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {

        }

        public XceedGridMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public XceedGridMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }
        #endregion


        #region PUBLIC PROPERTIES

        /// <summary>
        /// Returns the MemoryStream containing the Xceed Grid Layout
        /// </summary>
        public MemoryStream GridStyle
        {
            // Returns the same MemoryStream instance that is stored, so readers share its Position
            // with later serialization.
            get
            {
                return m_gridStyle;
            }
            set
            {
                m_gridStyle = value;
            }
        }
        /// <summary>
        /// Returns the actual settings for the grid.
        /// </summary>
        public Xceed.Grid.GridScrollBars GridScrollBars
        {
            get
            {
                return m_gridScrollbars;
            }
            set
            {
                m_gridScrollbars = value;
            }
        }

        /// <summary>
        /// Can be null when never assigned or when a loaded stream lacked the column state entry;
        /// callers should check before enumerating.
        /// </summary>
        public Hashtable ColumnStates
        {
            get
            {
                return m_columnStateInfo;
            }
            set
            {
                m_columnStateInfo = value;
            }
        }

        /// <summary>
        /// Returns an integer that represents the height of the grid's ColumnManager in pixels.
        /// </summary>
        public int ColumnManagerHeight
        {
            // Height in pixels applied to the grid's ColumnManager.
            get
            {
                return m_columnManagerHeight;
            }
            set
            {
                m_columnManagerHeight = value;
            }
        }
        #endregion

        #region SERIALIZATION METHODS
        /// <summary>
        /// Serializes this instance using the passed <see cref="SerializationInfo">SerialzationInfo</see>.
        /// </summary>
        /// <param name="info">The SerializationInfo object into which to serialize this instance.</param>
        /// <param name="context">The destination of the serialization stream− this parameter is reserved.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base state is written first; order among the AddValue calls does not matter because
            // SerializationInfo entries are looked up by name.
            base.GetObjectData(info, context);
            info.AddValue(GRID_STYLE, m_gridStyle);
            info.AddValue(COLUMN_MANAGER_HEIGHT, m_columnManagerHeight);
            info.AddValue(GRID_SCROLLBARS, m_gridScrollbars);
            // A null hashtable is stored as null and comes back as null when read.
            info.AddValue(COLUMN_STATE, m_columnStateInfo);
        }
        #endregion

    }
}
