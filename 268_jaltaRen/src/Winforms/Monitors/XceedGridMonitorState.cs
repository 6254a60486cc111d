using System;
using System.Collections;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Lookup;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This base keeps a single grid's settings. Subclasses may override the virtual properties to
    /// hold one value per grid instead of these fields.
    /// </summary>
    [Serializable]
    public abstract class XceedGridMonitorState : MonitorState
    {
        private const string COLUMN_STATE = "ColumnState";
        private const string GRID_STYLE = "GridStyle";
        private const string GRID_SCROLLBARS = "GridScrollbars";
        private const string COLUMN_MANAGER_HEIGHT = "ColumnManagerHeight";

        private Hashtable m_columnStateInfo;
        private System.IO.MemoryStream m_gridStyle;
        private GridScrollBars m_gridScrollbars;
        /// <summary>
        /// The column manager row is 55 high unless a saved value or a setter changes it.
        /// </summary>
        private int m_columnManagerHeight = 55;

        protected XceedGridMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected XceedGridMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            SerializationInfoHelper info = new SerializationInfoHelper(si);
            // A stream without a style gives a null style, so the grid keeps its default look.
            m_gridStyle = info.GetObject<System.IO.MemoryStream>(GRID_STYLE);
            // A stream without scroll bar settings falls back to the enum default.
            m_gridScrollbars = info.GetObject<GridScrollBars>(GRID_SCROLLBARS, default(GridScrollBars));
            m_columnStateInfo = info.GetObject<Hashtable>(COLUMN_STATE);
            // A stream without this key keeps the 55 set on the field.
            m_columnManagerHeight = info.GetObject<int>(COLUMN_MANAGER_HEIGHT, m_columnManagerHeight);
        }

        protected XceedGridMonitorState()
            : base()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id all monitors run under.</param>
        protected XceedGridMonitorState(Guid taskId)
            : base(taskId)
        {
        }

         /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id all monitors run under.</param>
        /// <param name="navGraph">The nav graph.</param>
        protected XceedGridMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id all monitors run under.</param>
        /// <param name="navGraph">The nav graph.</param>
        /// <param name="currentView">The current view.</param>
        protected XceedGridMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navigationGraph">The navigation graph.</param>
        /// <param name="currentView">The current view.</param>
        /// <param name="navigateValue">The navigation value.</param>
        protected XceedGridMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        /// <summary>
        /// Create a monitor state without any other user input from device data.
        /// </summary>
        /// <param name="deviceData">The device data.</param>
        protected XceedGridMonitorState(ApplicationData deviceData)
            : base(deviceData)
        {
           
        }

        /// <summary>
        /// Gets/sets the style of the grid that displays the state of the monitor.
        /// </summary>
        public virtual System.IO.MemoryStream GridStyle
        {
            get
            {
                return m_gridStyle;
            }
            set
            {
                m_gridStyle = value;
            }
        }

        public virtual GridScrollBars GridScrollBars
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

        public virtual Hashtable ColumnStates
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
        /// Gets or sets the height of the grid's ColumnManagerRow.
        /// </summary>
        public virtual int ColumnManagerHeight
        {
            get
            {
                return m_columnManagerHeight;
            }
            set
            {
                m_columnManagerHeight = value;
            }
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys written here must match the ones read by the deserialization constructor.
            // Derived classes call this first and then add their own values.
            base.GetObjectData(info, context);
            info.AddValue(GRID_STYLE, m_gridStyle);
            info.AddValue(COLUMN_MANAGER_HEIGHT, m_columnManagerHeight);
            info.AddValue(GRID_SCROLLBARS, m_gridScrollbars);
            // The field values are written directly, not read through the virtual properties, so a
            // subclass that overrides them must save its own values as well.
            info.AddValue(COLUMN_STATE, m_columnStateInfo);
        }

    }
}
