using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using StateChangedEventHandler = Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler;
using Xceed.Grid;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// The queue group monitor's constructor, state and controller, and the members its other
    /// pieces read: the grid's filter and layout fields, the viewers of the expanded groups'
    /// queue rows, and the queues monitored while a group is expanded.
    /// </summary>
    public partial class Monitor_QueueGroupNow : MonitorBase
    {
        #region Fields

        private global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable mFilterPerformanceVariable;
        private global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType m_comparer;
        private object m_compareValue;
        private Xceed.Grid.StyleSheet m_gridStyle;
        private bool m_movingNonFixedColumn;
        private string[] m_fixedColumns = new string[0];
        private GridExtender m_extender;
        private readonly TimeInStateViewer m_timeSpanViewer;
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;

        /// <summary>Shows a queue row's name in place of its key, and sorts by it.</summary>
        private readonly LookupViewer mQueueReportingViewer = new LookupViewer { DisplayMember = "Name", ValueMember = "Pkey" };

        /// <summary>Shows a queue row's media server name in place of its node key.</summary>
        private readonly LookupViewer mMediaServerViewer = new LookupViewer { DisplayMember = "Name", ValueMember = "Pkey" };

        /// <summary>
        /// Field names never offered as display columns: the group table's relation to its
        /// by-period rows and the "_MINS" duplicates of its time figures (as the queue monitor
        /// keeps its own relations and "_MINS" columns out).
        /// </summary>
        private static IEnumerable<string> mHiddenColumns
        {
            get
            {
                return new[] { "FK_QueueGroupNow_QueueGroupByPeriod" }.Concat(
                    mDSCCC.QueueGroupNow.Columns.Cast<DataColumn>().Select(aColumn => aColumn.ColumnName).Where(aName => aName.EndsWith("_MINS")));
            }
        }

        #endregion

        public Monitor_QueueGroupNow()
        {
            InitializeComponent();

            m_timeSpanViewer = new TimeInStateViewer();
            m_fixedColumns = new[] { colPkey.FieldName, colName.FieldName };
            m_getPropertyValueDelegate = GetPropertyValue;

            // The drag handlers keep the fixed columns in place while the others are moved.
            foreach (Cell cell in columnManagerRow1.Cells)
            {
                cell.MouseDown += cell_MouseDown;
                cell.MouseMove += cell_MouseMove;
                cell.MouseUp += cell_MouseUp;
            }

            groupByRow1.VisibleChanged += groupByRow1_VisibleChanged;
            columnManagerRow1.HeightChanged += columnManagerRow1_HeightChanged;
            gridQueueGroupNow.DataRowsChanged += gridQueueGroupNow_DataRowsChanged;

            jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.XceedUtil.MonitorAndHideMinsColumns(gridQueueGroupNow);
            RedirectColumnNames();
        }

        public QueueGroupNowMonitorController QueueGroupNowMonitorController
        {
            get { return Controller as QueueGroupNowMonitorController; }
        }

        public QueueGroupNowMonitorState QueueGroupNowMonitorState
        {
            get { return Controller.State as QueueGroupNowMonitorState; }
        }

        /// <summary>
        /// Binds the grid to the monitor's data, restores its saved layout and filter, and
        /// follows the data, the state and the shared time formats.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            gridQueueGroupNow.RowSelectorPane.AllowRowResize = false;

            base.Initialize(args, settings);

            ApplicationData lDeviceData = QueueGroupNowMonitorState.DeviceData;
            mQueueReportingViewer.DataSource = lDeviceData.tblConfig_Queue;
            mMediaServerViewer.DataSource = lDeviceData.tblEnterpriseConfig_Node;

            LoadMonitorPropertiesFromState();

            lDeviceData.QueueGroupNow.RowChanged += QueueGroupNow_RowChanged;
            SetRealTimeStatusControl(gridQueueGroupNow);
            QueueGroupNowMonitorState.StateChanged += new StateChangedEventHandler(Monitor_AgentStateByPosition_StateChanged);

            SetTimeFormat(DockingState.GetGlobalProperty("PFTimeFormat"));
            SetDayFormat(DockingState.GetGlobalProperty("PFDayFormat"));
            DockingState.GlobalSharedPropertyChanged += DockingState_GlobalSharedPropertyChanged;

            new MonitorTip(gridQueueGroupNow);

            CccObjectModel.LoadingProfilEnded += CCCObjectModel_LoadedProfile;
            jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += OnConfigurationDataChanged;

            ClearAllAlarms();
            ResetAlarms();
        }

        private void OnConfigurationDataChanged(object aSender, jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs aArgs)
        {
            ResetAlarms();
        }

        /// <summary>
        /// Removes the handlers Initialize added, so a closed monitor is no longer called or kept.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Controller != null)
            {
                QueueGroupNowMonitorState.DeviceData.QueueGroupNow.RowChanged -= QueueGroupNow_RowChanged;
                QueueGroupNowMonitorState.StateChanged -= new StateChangedEventHandler(Monitor_AgentStateByPosition_StateChanged);
                DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;
                CccObjectModel.LoadingProfilEnded -= CCCObjectModel_LoadedProfile;
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= OnConfigurationDataChanged;
            }
            base.Dispose(disposing);
        }

        protected override IEnumerable GetDeviceObjects()
        {
            return gridQueueGroupNow.DataRows;
        }

        /// <summary>Binds the grid to the displayed queue groups' rows; the alarms are rebuilt against them.</summary>
        protected override void SetupListeners()
        {
            gridQueueGroupNow.DataSource = CreateGridSourceFrom(QueueGroupNowMonitorState.DeviceData.QueueGroupNow);
            HideHiddenColumns();
            ResetAlarms();
        }

        protected override void PropertiesItem_Click(object sender, EventArgs e)
        {
            SetProperties();
        }

        protected override void AlarmItem_Click(object sender, EventArgs e)
        {
            SetAlarms();
        }

        /// <summary>Shows the grid's properties (settings, column order, styles, size).</summary>
        public void SetProperties()
        {
            QueueGroupNowMonitorController.ShowProperties(gridQueueGroupNow.Columns, mHiddenColumns);
        }

        /// <summary>The displayed queue groups, as the alarm set-up lists them.</summary>
        private DeviceIDItem[] DeviceIDITems()
        {
            ApplicationData lDeviceData = QueueGroupNowMonitorState.DeviceData;
            return QueueGroupNowMonitorState.GetDisplayedDevices()
                .Select(aId => lDeviceData.QueueGroupNow.FindByPkey(aId))
                .Where(aRow => aRow != null)
                .Select(aRow =>
                {
                    var lConfig = lDeviceData.tblConfig_QueueGroup.FindByPkey(aRow.Pkey);
                    return new DeviceIDItem(aRow.Pkey, lConfig != null ? lConfig.Reporting : string.Empty, aRow.Name);
                })
                .ToArray();
        }

        /// <summary>Monitors the member queues of an expanded group, so its queue rows are live.</summary>
        private void AddQueueMonitorsFor(IEnumerable<Guid> aQueueIds)
        {
            foreach (Guid lQueueId in aQueueIds)
            {
                MonitorController.AddMonitor(lQueueId);
            }
        }

        /// <summary>Stops monitoring the member queues of a collapsed group.</summary>
        private void RemoveQueueMonitorsFor(IEnumerable<Guid> aQueueIds)
        {
            foreach (Guid lQueueId in aQueueIds)
            {
                MonitorController.RemoveMonitor(lQueueId);
            }
        }
    }
}
