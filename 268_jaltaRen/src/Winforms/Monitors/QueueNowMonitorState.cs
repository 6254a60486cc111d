using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Queue Now state object.
    /// </summary>
    [Serializable]
    public class QueueNowMonitorState : GridMonitorState
    {
        // Keys for hashtables stored in this collection
        private const string DETAIL_GRIDS = "DetailGrids";
        /// <summary>
        /// These keys must match between GetObjectData and the serialization constructor; a renamed
        /// key stops saved values from loading.
        /// </summary>
        private const string COLUMNS_AGENTGROUPS = "ColumnsAgentGroup";
        private const string COLUMNS_AGENTS = "ColumnsAgent";
        private const string mGroupedColumnNameIdentifier = "GroupedColumn";
        private const string mGroupPanelVisibleIdentifier = "IsGroupPanelVisible";
        // Columns and Detail Grid persisted objects
        private readonly Hashtable m_detailGrids = new Hashtable();
        private readonly Hashtable m_agentGroupColumns = new Hashtable();
        private readonly Hashtable m_agentColumns = new Hashtable();
        private bool mGroupPanelVisible = true;
        /// <summary>
        /// The default grouping has an empty top level and groups the second level by PKGroup. The
        /// same instance is handed out whenever nothing has been set, so changing it in place
        /// changes the default for this state.
        /// </summary>
        private readonly GridGroupingState mDefaultGroupedColumns = new GridGroupingState(new List<List<string>> { new List<string>(), new List<string> { "PKGroup" } });
        private GridGroupingState mGroupedColumnNames;
        private QueueNowMonitorHelper mQueueNowMonitorHelper;


        public QueueNowMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// State for Queue Now Monitor.
        /// </summary>
        public QueueNowMonitorState()
        {

        }

        /// <summary>
        /// State for Queue Now Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        public QueueNowMonitorState(Guid taskId)
            : base(taskId)
        {

        }

        /// <summary>
        /// State for Queue Now Monitor.
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="navGraph"></param>
        public QueueNowMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {

        }

        /// <summary>
        /// State for Queue Now Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        /// <param name="navGraph">Navigation graph.</param>
        /// <param name="currentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        public QueueNowMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        /// <summary>
        /// State for Queue Now Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        /// <param name="navigationGraph">Navigation graph.</param>
        /// <param name="currentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        /// <param name="navigateValue"></param>
        /// <param name="statePersistence"></param>
        public QueueNowMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
                          IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        /// <summary>
        /// The Monitor Helper returns helpers for Queue Now Monitor.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // Unlike the other monitor states, the helper is created once per state and kept.
                return mQueueNowMonitorHelper ?? (mQueueNowMonitorHelper = new QueueNowMonitorHelper());
            }
        }


        /// <summary>
        /// Get the detail grid states.
        /// </summary>
        public Hashtable DetailGridStates
        {
            get { return m_detailGrids; }
        }

        /// <summary>
        /// Get the agent group column states.
        /// </summary>
        public Hashtable AgentGroupColumnStates
        {
            get { return m_agentGroupColumns; }
        }

        /// <summary>
        /// Get the agent column states.
        /// </summary>
        public Hashtable AgentColumnStates
        {
            get { return m_agentColumns; }
        }

        /// <summary>
        /// The Display Device Type: Queue in this State.
        /// </summary>
        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                return DeviceTypes.Queue;
            }
        }

        /// <summary>
        /// The collection of Device Types that the monitor works with.
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // Queue groups can be selected as well, but queues are the displayed type.
                return new List<DeviceTypes> { DisplayedDeviceType, DeviceTypes.QueueGroup };
            }
        }

        /// <summary>
        /// Gets or sets the GroupPanelVisible
        /// </summary>
        public override bool GroupPanelVisible
        {
            get
            {
                return mGroupPanelVisible;
            }
            set
            {
                mGroupPanelVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets the GroupingState
        /// </summary>
        public GridGroupingState GroupingState
        {
            get
            {
                //Default value in case the user has not grouped anything
                return mGroupedColumnNames ?? (mGroupedColumnNames = mDefaultGroupedColumns);
            }
            set
            {
                mGroupedColumnNames = value;
            }
        }

        #region Protected and Private Methods

        /// <summary>
        /// The get object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(DETAIL_GRIDS, m_detailGrids);
            info.AddValue(COLUMNS_AGENTGROUPS, m_agentGroupColumns);
            info.AddValue(COLUMNS_AGENTS, m_agentColumns);
            // This writes the field and not the property, so it may write null when the grouping
            // was never read or set; on load that null is replaced by the default.
            info.AddValue(mGroupedColumnNameIdentifier, mGroupedColumnNames);
            info.AddValue(mGroupPanelVisibleIdentifier, mGroupPanelVisible);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueNowMonitorState"/> class with the serialized object.
        /// </summary>
        /// <param name="si">Serialized object</param>
        /// <param name="context">Streaming context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueueNowMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            SerializationInfoHelper info = new SerializationInfoHelper(si);
            // A missing panel flag loads as true, the same as a new state.
            mGroupPanelVisible = info.GetObject(mGroupPanelVisibleIdentifier, true);
            // The three tables are read without a default, unlike the panel flag and the grouping,
            // and the initialisers on the readonly fields are replaced by whatever is stored.
            m_detailGrids = info.GetObject<Hashtable>(DETAIL_GRIDS);
            m_agentGroupColumns = info.GetObject<Hashtable>(COLUMNS_AGENTGROUPS);
            m_agentColumns = info.GetObject<Hashtable>(COLUMNS_AGENTS);
            mGroupedColumnNames = info.GetObject(mGroupedColumnNameIdentifier, mDefaultGroupedColumns);
        }
        #endregion
    }

    /// <summary>
    /// Data objects that describe DetailGrid state.
    /// </summary>
    [Serializable]
    public struct DetailGridState
    {

        private object m_pKey;
        private bool m_isCollapsed;
        private Hashtable m_detailGridStates;

        /// <summary>
        /// Create a new instance of DetailGridState.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="isCollapsed"></param>
        /// <param name="detailGridStates"></param>
        public DetailGridState(object key, bool isCollapsed, Hashtable detailGridStates)
        {
            // The nested table allows one detail grid state to hold the states of its own detail
            // grids to any depth.
            m_pKey = key;
            m_isCollapsed = isCollapsed;
            m_detailGridStates = detailGridStates;
        }

        /// <summary>
        /// Create a new instance of DetailGridState.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="isCollapsed"></param>
        public DetailGridState(object key, bool isCollapsed)
        {
            m_pKey = key;
            m_isCollapsed = isCollapsed;
            m_detailGridStates = new Hashtable();
        }

        /// <summary>
        /// Create a new instance of DetailGridState.
        /// </summary>
        /// <param name="key"></param>
        public DetailGridState(object key)
        {
            // A detail grid with only a key starts collapsed with no nested states.
            m_pKey = key;
            m_isCollapsed = true;
            m_detailGridStates = new Hashtable();
        }

        /// <summary>
        /// The db primary key of the detail grid.
        /// </summary>
        public object Pkey
        {
            get { return m_pKey; }
            set { m_pKey = value; }
        }

        /// <summary>
        /// The value that indicates if the detail grid is expanded or collapsed.
        /// </summary>
        public bool IsCollapsed
        {
            get { return m_isCollapsed; }
            set { m_isCollapsed = value; }
        }

        /// <summary>
        /// A collection of states for detail grids. This property support nested detail grid states.
        /// </summary>
        public Hashtable DetailGridStates
        {
            get { return m_detailGridStates; }
            set { m_detailGridStates = value; }
        }
    }
}
