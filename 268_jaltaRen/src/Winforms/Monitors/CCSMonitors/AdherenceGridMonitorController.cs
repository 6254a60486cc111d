/*
 * Connects an adherence grid monitor to its data sources and gives it grid property and printing
 * commands. AddListeners first runs the base wiring. It then casts MonitorState to
 * AdherenceGridMonitorState and attaches that state's handlers to the media-time updater, to the
 * real-time client's employee and adherence events, and to the RowChanged/RowDeleted events of the
 * shared time-event and adherence configuration tables. RemoveListeners detaches the same set, and
 * also the static AdherenceDataReset subscription. ShowProperties and Print act on the grid state
 * and control passed in by the caller. A static handler loads newly added active schedules that
 * are not loaded yet.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using System.Resources;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Controls;

using ColumnList = Xceed.Grid.Collections.ColumnList;
using GridControl = Xceed.Grid.GridControl;
using GridPrintDocument = Xceed.Grid.GridPrintDocument;


namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
    /// <summary>
    /// Controller for the adherence grid monitor; MonitorState must be an
    /// AdherenceGridMonitorState, or the casts in the listener methods throw InvalidCastException.
    /// </summary>
    internal class AdherenceGridMonitorController : MonitorController      
    {
        public AdherenceGridMonitorController(Navigator navigator) : base(navigator)
        {
        }

        /// <summary>
        /// Every += here must have a matching -= in RemoveListeners; otherwise the singleton tables
        /// and the client keep a reference to the state and go on raising its handlers after the
        /// monitor is gone.
        /// </summary>
        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);

            AdherenceGridMonitorState state = (AdherenceGridMonitorState)this.MonitorState;
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged += state.NodeTimeChangedHandler;
            aRealTimeClient.EmployeeStateChanged += state.EmployeeStateChangedHandler;
            aRealTimeClient.EmployeeAdherenceChanged += state.EmployeeAdherenceChangedHandler;
            aRealTimeClient.ActualEventAdherenceSnapShot += state.ActualEventAdherenceSnapShotHandler;
            aRealTimeClient.ActualEventAdherenceDelta += state.ActualEventAdherenceDeltaHandler;
            aRealTimeClient.OutOfAdherenceSnapShot += state.OutOfAdherenceSnapShotHandler;
            aRealTimeClient.OutOfAdherenceDelta += state.OutOfAdherenceDeltaHandler;

            // add listeners here
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowChanged += state.ShiftRowChangedEvent;
            // Deletions go to the same handler as changes, so both pass through one refresh path.
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowDeleted += state.ShiftRowChangedEvent;
            SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.RowChanged += state.EmbeddedRowChangedEvent;
            SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.RowDeleted += state.EmbeddedRowChangedEvent;
            // Schedule rows go to a static handler, not the state, because loading a schedule is
            // shared work rather than per-monitor work.
            SchedulingData.Instance.ConfigurationData.tblSchedule.RowChanged += new DataRowChangeEventHandler(tblSchedule_RowChanged);
            // Changes to any of the adherence configuration tables (states, parameters and their
            // relations) funnel into the single AdherenceParametersChanged handler.
            SchedulingData.Instance.ConfigurationData.tblAdherenceState.RowChanged += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceState.RowDeleted += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameter.RowChanged += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameter.RowDeleted += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameterStateGroupRelation.RowChanged += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameterStateGroupRelation.RowDeleted += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblBreakTypeAdherenceParameterRelation.RowChanged += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblBreakTypeAdherenceParameterRelation.RowDeleted += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblJobTypeAdherenceParameterRelation.RowChanged += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblJobTypeAdherenceParameterRelation.RowDeleted += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblShiftTypeAdherenceParameterRelation.RowChanged += state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblShiftTypeAdherenceParameterRelation.RowDeleted += state.AdherenceParametersChanged;
        }

        /// <summary>
        /// Undoes AddListeners one for one, using the same state instance, so each -= matches the
        /// delegate that was added.
        /// </summary>
        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);

            AdherenceGridMonitorState state = (AdherenceGridMonitorState)this.MonitorState;
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged -= state.NodeTimeChangedHandler;
            aRealTimeClient.EmployeeStateChanged -= state.EmployeeStateChangedHandler;
            aRealTimeClient.EmployeeAdherenceChanged -= state.EmployeeAdherenceChangedHandler;
            aRealTimeClient.ActualEventAdherenceSnapShot -= state.ActualEventAdherenceSnapShotHandler;
            aRealTimeClient.ActualEventAdherenceDelta -= state.ActualEventAdherenceDeltaHandler;
            aRealTimeClient.OutOfAdherenceSnapShot -= state.OutOfAdherenceSnapShotHandler;
            aRealTimeClient.OutOfAdherenceDelta -= state.OutOfAdherenceDeltaHandler;

            // remove listeners here
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowChanged -= state.ShiftRowChangedEvent;
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowDeleted -= state.ShiftRowChangedEvent;
            SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.RowChanged -= state.EmbeddedRowChangedEvent;
            SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.RowDeleted -= state.EmbeddedRowChangedEvent;
            // A fresh delegate still unsubscribes, because delegates to the same static method
            // with no target compare equal.
            SchedulingData.Instance.ConfigurationData.tblSchedule.RowChanged -= new DataRowChangeEventHandler(tblSchedule_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblAdherenceState.RowChanged -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceState.RowDeleted -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameter.RowChanged -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameter.RowDeleted -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameterStateGroupRelation.RowChanged -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblAdherenceParameterStateGroupRelation.RowDeleted -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblBreakTypeAdherenceParameterRelation.RowChanged -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblBreakTypeAdherenceParameterRelation.RowDeleted -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblJobTypeAdherenceParameterRelation.RowChanged -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblJobTypeAdherenceParameterRelation.RowDeleted -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblShiftTypeAdherenceParameterRelation.RowChanged -= state.AdherenceParametersChanged;
            SchedulingData.Instance.ConfigurationData.tblShiftTypeAdherenceParameterRelation.RowDeleted -= state.AdherenceParametersChanged;
            // GetTimeEventData subscribes the state to the static reset event; it is released here.
            CCSDataWrapper.AdherenceDataReset -= state.CCSDataWrapper_AdherenceDataReset;
        }

        /// <summary>
        /// Builds a modal property dialog with one General module and three Layout modules, all
        /// bound to the same grid state. If State is not an XceedGridMonitorState, each module
        /// receives null. The dialog is disposed once ShowDialog returns.
        /// </summary>
        public void ShowProperties(ColumnList columns, IWin32Window owner)
        {
            PropertyBase dialog = new PropertyBase();
            // Strings are resolved from the assembly of the runtime type, which may differ from
            // this one for a subclass.
            ResourceManager resources = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", this.GetType().Assembly);

            Properties_GridSettings grid_settings = new Properties_GridSettings() { XceedGridMonitorState = this.State as XceedGridMonitorState };
            dialog.AddModule(resources.GetString("PropertyGroup.General"), grid_settings);

            // The hidden columns in the column-order page depend on IsResilient: a resilient
            // monitor hides the relation column, while otherwise two other column names are
            // hidden.
            string[] excludedCols = this.MonitorState.IsResilient ? new string[] { "FK_EmployeeAdherence_ShiftAdherence" } : new string[] { "", "IsSecondary" };
            Properties_ColumnOrder grid_order = new Properties_ColumnOrder() { XceedGridMonitorState = this.State as XceedGridMonitorState, ExcludedColumns = excludedCols };
            dialog.AddModule(resources.GetString("PropertyGroup.Layout"), grid_order);

            Properties_StyleManager grid_styles = new Properties_StyleManager() { XceedGridMonitorState = this.State as XceedGridMonitorState };
            dialog.AddModule(resources.GetString("PropertyGroup.Layout"), grid_styles);

            // Only the size module receives the caller's live column list.
            Properties_GridSize grid_size = new Properties_GridSize(columns) { XceedGridMonitorState = this.State as XceedGridMonitorState };
            dialog.AddModule(resources.GetString("PropertyGroup.Layout"), grid_size);

            dialog.ShowDialog(owner);
            dialog.Dispose();
        }

        /// <summary>
        /// Runs two steps: page setup first, then printer selection. Cancelling either one prints
        /// nothing.
        /// </summary>
        public void Print(GridControl control)
        {
            // we need a printer
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                // display an error to the user
                ResourceManager resources = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", System.Reflection.Assembly.GetExecutingAssembly());
                // Returns early, so no dialog is opened when no printer is installed.
                MessageBox.Show(resources.GetString("MissingPrinterMessage"), resources.GetString("MissingPrinterCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            GridPrintDocument doc = new GridPrintDocument(control);
            // Page setup starts from the document's defaults, and AllowPrinter is off, so the
            // printer is chosen in the second dialog.
            PageSetupDialog pageSetupDialog = new PageSetupDialog() { Document = doc, PageSettings = doc.DefaultPageSettings, AllowPrinter = false };
            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                // Copied back before the print dialog opens, so the chosen margins and orientation
                // take part in the print.
                doc.DefaultPageSettings = pageSetupDialog.PageSettings;

                // AllowSomePages lets the user print a page range instead of the whole grid.
                PrintDialog printdialog = new PrintDialog() { Document = pageSetupDialog.Document, PrinterSettings = doc.PrinterSettings, AllowSomePages = true, };
                if (printdialog.ShowDialog() == DialogResult.OK)
                {
                    doc.PrinterSettings = printdialog.PrinterSettings;
                    doc.Print();
                }
            }
        }

        /// <summary>
        /// Reacts only to added rows; modified rows are ignored. For example, a new row with
        /// IsActive true whose ScheduleID is missing from tblLoadedSchedule causes LoadSchedules
        /// with a one-element array. An inactive row, or one already loaded, does nothing. A DBNull
        /// in either column makes the cast throw.
        /// </summary>
        private static void tblSchedule_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                Guid scheduleID = (Guid)e.Row["ScheduleID"];
                bool isActive = (bool)e.Row["IsActive"];

                // The lookup in tblLoadedSchedule keeps a schedule from being loaded twice.
                if (isActive && SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID) == null)
                {
                    SchedulingData.Instance.LoadSchedules(new Guid[] { scheduleID });
                }
            }
        }
    }
}
