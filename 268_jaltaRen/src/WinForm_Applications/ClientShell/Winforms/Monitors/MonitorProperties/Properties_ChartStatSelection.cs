/*
 * A settings panel where the user picks one statistic data type (int, TimeSpan or double) with
 * radio buttons, and a grid shows only the series rows whose Type column matches, each with an
 * editable Visible checkbox. Load binds the grid to the chart state's SeriesData, restores the
 * saved type, then hooks the change events. Any later edit sets IsDirty and raises ControlIsDirty.
 * Save stores the chosen type and accepts the dataset changes, while Cancel restores the saved
 * type and rejects them.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ApplicationBlocksExtensions.UIProcess.RealTime;
    using Xceed.Grid;
    using Xceed.Grid.Editors;

    /// <summary>
    /// Properties Form for Numeric Chart.
    /// </summary>
    public partial class Properties_ChartStatSelection : UserControl, IMonitorPersistedControl
    {
        /// <summary>
        /// True once Load has wired the handlers. While false, edits do not mark the control dirty,
        /// and Dispose skips unhooking RowChanged.
        /// </summary>
        private bool mIsLoaded;
        /// <summary>
        /// Type chosen by the radio buttons. The int default matches rdoInt being checked in the
        /// designer.
        /// </summary>
        private Type mSelectedDataType;
       
        public Properties_ChartStatSelection()
        {
            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
            InitializeComponent();

            ControlName = Strings.SeriesDataControlTitle;
            mSelectedDataType = typeof(int);
            IsDirty = false;
        }

        #region IMonitorPersistedControl Implementation

        public event EventHandler ControlIsDirty;

        [Localizable(true)]
        public string ControlName
        {
        	get;
        	set;
        }

        public bool IsDirty
        {
        	get;
        	set;
        }

        public MonitorState MonitorState { get; set; }

        public void Cancel()
        {
            // mIsLoaded is cleared so that checking a radio button below, which runs
            // rdoTypes_CheckedChanged once Load has run, does not raise ControlIsDirty. The
            // previous value is restored at the end.
            bool wasLoaded = mIsLoaded;
            mIsLoaded = false;
            // A null saved type falls back to int, and any type other than TimeSpan or double
            // selects rdoInt.
            Type savedType = ChartMonitorState.StatSelectionType ?? typeof(int);
            if (savedType == typeof(TimeSpan))
            {
                rdoTime.Checked = true;
            }
            else if (savedType == typeof(double))
            {
                rdoPercent.Checked = true;
            }
            else
            {
                rdoInt.Checked = true;
            }
            mSelectedDataType = savedType;
            // Runs after the radio button is checked, so the Visible cells that
            // rdoTypes_CheckedChanged wrote are rolled back along with the user's edits.
            ChartMonitorState.SeriesData.RejectChanges();
            ResetVisibility();
            IsDirty = false;
            mIsLoaded = wasLoaded;
        }

        public void Save()
        {
            // Does nothing unless an edit was recorded since the last Save or Cancel.
            if (IsDirty)
            {
                ChartMonitorState.StatSelectionType = mSelectedDataType;
                MonitorState.FireStateChanged("SeriesData");
                
                ChartMonitorState.SeriesData.AcceptChanges();
                IsDirty = false;
                ResetVisibility();
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // RowChanged is subscribed only in Load, so it is unsubscribed only if Load completed.
            if (aDisposing && mIsLoaded)
            {
                ChartMonitorState.SeriesData.tblSourceElements.RowChanged -=
                    tblSourceElements_RowChanged;
            }
            if (aDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        private WinForms.Monitors.Charts.ChartMonitorState ChartMonitorState
        {
            // Throws InvalidCastException if MonitorState is not a ChartMonitorState.
            get { return (WinForms.Monitors.Charts.ChartMonitorState)MonitorState; }
        }

        /// <summary>
        /// The type of raw data selected has changed, need to change visibility
        /// </summary>
        private void rdoTypes_CheckedChanged(object aSender, EventArgs aArgs)
        {
            RadioButton radioButton = (RadioButton) aSender;
            // The event fires for both the button losing the check and the one gaining it, so only
            // the newly checked button acts.
            if (radioButton.Checked)
            {
                // The Tag holds a type name; for example, rdoPercent's "System.Double" resolves to
                // typeof(double).
                mSelectedDataType = Type.GetType(((RadioButton) aSender).Tag.ToString());

                foreach (DataRow dataRow in gridControl1.DataRows)
                {
                    Cell cell = dataRow.Cells["Visible"];
                    // Switching from Int to Time sets Visible false on int rows and true on
                    // TimeSpan rows.
                    cell.Value = GetTypeFrom(dataRow) == mSelectedDataType;
                    SetVisiblity(dataRow);
                }

                if (mIsLoaded)
                {
                    IsDirty = true;
                    ControlIsDirty(this, null);
                }
            }
        }

        /// <summary>
        /// change the visibility to reflect the new selected type
        /// </summary>
        private void ResetVisibility()
        {
            foreach (DataRow dataRow in gridControl1.DataRows)
            {
                dataRow.Visible = mSelectedDataType.Equals(GetTypeFrom(dataRow));
            }
        }

        /// <summary>
        /// Set the visibility of this row in grid based on the selected data type
        /// </summary>
        /// <param name="aDataRow"></param>
        private void SetVisiblity(CellRow aDataRow)
        {
            aDataRow.Visible = (mSelectedDataType.Equals(GetTypeFrom(aDataRow)));
        }

        private static Type GetTypeFrom(CellRow aRow)
        {
            // The Type cell holds a type name. A name that Type.GetType cannot resolve gives null,
            // which never equals the selected type, so that row stays hidden.
            return Type.GetType(aRow.Cells["Type"].Value.ToString());
        }

        private void Properties_ChartStatSelection_Load(object sender, EventArgs e)
        {
            // Replaces the designer's own DSSourceData binding with the monitor state's dataset.
            gridControl1.DataSource = ChartMonitorState.SeriesData;
            gridControl1.DataMember = ChartMonitorState.SeriesData.tblSourceElements.TableName;
            gridControl1.SingleClickEdit = true;

            Type type = ChartMonitorState.StatSelectionType;
            // With no saved type, the int default and the designer's checked rdoInt stay in place.
            if (type != null)
            {
                mSelectedDataType = type;
                if (type == typeof(int))
                {
                    rdoInt.Checked = true;
                }
                else if (type == typeof(TimeSpan))
                {
                    rdoTime.Checked = true;
                }
                else if (type == typeof(double))
                {
                    rdoPercent.Checked = true;
                }
            }

            SetupGrid();

            // These handlers are attached only after the saved type is restored, so checking a
            // radio button above does not rewrite the Visible cells.
            ChartMonitorState.SeriesData.tblSourceElements.RowChanged +=
                tblSourceElements_RowChanged;

            rdoTime.CheckedChanged += rdoTypes_CheckedChanged;
            rdoPercent.CheckedChanged += rdoTypes_CheckedChanged;
            rdoInt.CheckedChanged += rdoTypes_CheckedChanged;

            // Row visibility is reapplied each time the grid's visibility changes.
            gridControl1.VisibleChanged += gridControl1_VisibleChanged;
            colVisible.CellEditorManager.ActivatingControl += CellEditorManager_ActivatingControl;
            // Set last, so changes made during setup do not mark the control dirty.
            mIsLoaded = true;
        }

        private void CellEditorManager_ActivatingControl(object sender, CellEditorEventArgs e)
        {
            // Opening the Visible checkbox editor marks the control dirty even before any value is
            // committed.
            if (mIsLoaded)
            {
                IsDirty = true;
                ControlIsDirty(this, null);
            }
        }

        /// <summary>
        /// One of the checkboxes on the grid changed, mark the control as dirty
        /// </summary>
        private void tblSourceElements_RowChanged(object aSender, System.Data.DataRowChangeEventArgs aDataRowChangeEventArgs)
        {
            if (mIsLoaded)
            {
                IsDirty = true;
                ControlIsDirty(this, null);
            }
        }

        private void SetupGrid()
        {
            foreach (DataRow dataRow in gridControl1.DataRows)
            {
                SetVisiblity(dataRow);
            }
        }

        private void gridControl1_VisibleChanged(object sender, EventArgs e)
        {
            SetupGrid();
        }
    }
}
