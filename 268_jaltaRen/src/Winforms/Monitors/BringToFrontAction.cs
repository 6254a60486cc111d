using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Annotates an Action to do as "Bring to Front" a window. 
    /// </summary>
    [Serializable()]
    public class BringToFrontAction : jaltaRen.Alarms.Common.BaseAction
    {
        public enum ShowWindowConstants
        {
            // Hides the window and activates another window.
            SW_HIDE = 0,

            // Normal state of window
            SW_NORMAL = 1,
            // the same as SW_NORMAL
            SW_SHOWNORMAL = 1,

            // Minimizes, but is active window
            SW_SHOWMINIMIZED = 2,

            SW_MAXIMIZE = 3,
            // the same as SW_MAXIMIZE
            SW_SHOWMAXIMIZED = 3,
            // Normal state, but not active
            SW_SHOWNOACTIVATE = 4,

            SW_SHOW = 5,

            // Minmizes the window and activates next top-level one
            SW_MINIMIZE = 6,

            // Minimize window, but keep current active state
            SW_SHOWMINNOACTIVE = 7,
            // Displays window in current state, but keep current active state
            SW_SHOWNA = 8,

            // Activates and displays window, if minimized or maximized, restore to original sizes
            SW_RESTORE = 9,

            // based on SW_NORMAL by the creating program
            SW_SHOWDEFAULT = 10,

            // Minimize windows, even if thread that owns window is hung
            SW_FORCEMINIMIZE = 11,

            // Maximum value for the constant
            SW_MAX = 11
        }

		/// <summary>
		/// Only the device ID is serialized; the target form and monitor are supplied again through
		/// Initialize after deserialization.
		/// </summary>
		private const string BRINGTOFRONT_DEVICEID = "bringToFrontDeviceID";
        public const string BRING_TO_FRONT_TARGET  = "bringToFrontTarget";
        public const string BRING_TO_FRONT_MONITOR = "bringToFrontMonitor";

        private Form m_restoreTarget;
        /// <summary>
        /// Per-target flag keyed by the row's primary key value, so each triggering item brings the
        /// window forward at most once until it is unperformed.
        /// </summary>
        private Hashtable m_isTriggered;
        private object m_deviceID;
        private MonitorBase m_monitor;

        /// <summary>
        /// Gets or Sets the Window to restore 
        /// </summary>
        public Form RestoreTarget
        {
            get
            {
                return m_restoreTarget;
            }
            set
            {
                m_restoreTarget = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Monitor that triggered this Action 
        /// </summary>
        public MonitorBase Monitor
        {
            get
            {
                return m_monitor;
            }
            set
            {
                m_monitor = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Device ID
        /// </summary>
        public object DeviceID
        {
            get
            {
                return m_deviceID;
            }
            set
            {
                m_deviceID = value;
            }
        }

        /// <summary>
        /// Override to define if Action Unperformance should always occur, or only when the associated 
        /// Monitor is in the Untriggered state.
        /// </summary>
        public override bool AlwaysUnperform
        {
            // Always true, so the flag for an item is reset on every unperform, not only when the
            // monitor leaves the triggered state.
            get
            {
                return true;
            }
        }

        public BringToFrontAction(Form restoreTarget, MonitorBase monitor, object deviceID)
        {
            m_restoreTarget = restoreTarget;
            m_monitor = monitor;
            m_deviceID = deviceID;
            m_isTriggered = new Hashtable();
        }

        /// <summary>
        /// Initializes a deserialized instance of the class.
        /// </summary>
        /// <param name="serializationInfo">the data sent by the serializer</param>
        /// <param name="context">the stream context sent by the serializer</param>
        public BringToFrontAction(SerializationInfo serializationInfo,
            StreamingContext context)
        {
            m_deviceID = serializationInfo.GetValue(BRINGTOFRONT_DEVICEID, typeof(object));
            // The trigger flags are not serialized; a deserialized action starts with every item
            // untriggered.
            m_isTriggered = new Hashtable();
        }

        /// <summary>
        /// Reattaches the form and monitor after deserialization; missing or mistyped entries leave
        /// them null.
        /// </summary>
        public override void Initialize(Hashtable actionTargets)
        {
            m_restoreTarget = actionTargets[BRING_TO_FRONT_TARGET] as Form;
            m_monitor = actionTargets[BRING_TO_FRONT_MONITOR] as MonitorBase;
        }

        public override void Unperform()
        {
            Unperform(m_deviceID);
        }

        /// <summary>
        /// Resolves the action target to the same key Perform uses, so that item's flag is cleared
        /// and it can trigger again.
        /// </summary>
        public override void Unperform(object actionTarget)
        {
            object target = null;
            if (actionTarget is Cell)
            {
                Cell tempCell = actionTarget as Cell;
                if (tempCell.Value != null)
                {
                    System.Data.DataRow row = tempCell.Value as System.Data.DataRow;
                    // Assumes the cell's value is a DataRow whose table has at least one
                    // primary-key column; only the first key column is used.
                    target = row[row.Table.PrimaryKey[0]];
                }
            }
            else if (actionTarget is Xceed.Grid.DataRow)
            {
                Xceed.Grid.DataRow tempRow = actionTarget as Xceed.Grid.DataRow;
                if (tempRow != null)
                {
                    if (tempRow.ParentGrid.DataSource is DataTable)
                    {
                        // Take a shot at how to get the DataRow
                        DataTable tempTable = tempRow.ParentGrid.DataSource as DataTable;
                        target = tempRow.Cells[tempTable.PrimaryKey[0].ColumnName].Value;
                    }
                    else if (tempRow.ParentGrid.DataSource is DataSet)
                    {
                        DataSet tempDataset = tempRow.ParentGrid.DataSource as DataSet;
                        // For a DataSet source, the grid's DataMember picks the table whose first
                        // primary-key column names the grid cell to read.
                        target = tempRow.Cells[tempDataset.Tables[tempRow.ParentGrid.DataMember].PrimaryKey[0].ColumnName].Value;
                    }
                    else if (tempRow.ParentGrid.DataSource is DataView)
                    {
                        DataView tempView = tempRow.ParentGrid.DataSource as DataView;
                        target = tempRow.Cells[tempView.Table.PrimaryKey[0].ColumnName].Value;
                    }
                }
            }
            else if (actionTarget is System.Data.DataRow)
            {
                // It is a DataRow
                System.Data.DataRow tDataRow = actionTarget as System.Data.DataRow;
                target = tDataRow[tDataRow.Table.PrimaryKey[0]];
            }
            else
            {
                // Any other object, such as the device ID passed by the parameterless overload, is
                // used as the key directly.
                target = actionTarget;
            }

            if (target != null)
            {
                // The entry is set to false instead of removed; Perform treats false and missing
                // alike.
                m_isTriggered[target] = false;
            }
        }

        public override void Perform()
        {
            Perform(m_deviceID);
        }

        public override void Perform(object actionTarget)
        {
            object target = null;
            if (actionTarget is Cell)
            {
                Cell tempCell = actionTarget as Cell;
                if (tempCell.Value != null)
                {
                    System.Data.DataRow row = tempCell.Value as System.Data.DataRow;
                    target = row[row.Table.PrimaryKey[0]];
                }
            }
            else if (actionTarget is Xceed.Grid.DataRow)
            {
                Xceed.Grid.DataRow tempRow = actionTarget as Xceed.Grid.DataRow;
                if (tempRow.ParentGrid.DataSource is DataTable)
                {
                    // Take a shot at how to get the DataRow
                    DataTable tempTable = tempRow.ParentGrid.DataSource as DataTable;
                    target = tempRow.Cells[tempTable.PrimaryKey[0].ColumnName].Value;
                }
                else if (tempRow.ParentGrid.DataSource is DataSet)
                {
                    DataSet tempDataset = tempRow.ParentGrid.DataSource as DataSet;
                    target = tempRow.Cells[tempDataset.Tables[tempRow.ParentGrid.DataMember].PrimaryKey[0].ColumnName].Value;
                }
                else if (tempRow.ParentGrid.DataSource is DataView)
                {
                    DataView tempView = tempRow.ParentGrid.DataSource as DataView;
                    target = tempRow.Cells[tempView.Table.PrimaryKey[0].ColumnName].Value;
                }
            }
            else if (actionTarget is System.Data.DataRow)
            {
                // It is a DataRow
                System.Data.DataRow tDataRow = actionTarget as System.Data.DataRow;
                target = tDataRow[tDataRow.Table.PrimaryKey[0]];
            }
            else
            {
                target = actionTarget;
            }
            // A null key, or an item already flagged, does nothing, which limits the window to
            // coming forward once per item while it stays triggered.
            if (target == null || (m_isTriggered.ContainsKey(target) && (bool)m_isTriggered[target]))
            {
                return;
            }
            else
            {
                // The flag is set before the window calls, so an exception from them still leaves
                // the item marked as triggered.
                m_isTriggered[target] = true;

                // A minimized window is restored through the application's main form, not through
                // the restore target; Activate then brings the target forward.
                if (m_restoreTarget.WindowState == FormWindowState.Minimized)
                {
                    ((jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm)jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm).RestoreWindow();
                }

                m_restoreTarget.Activate();

                // The monitor is optional; a null monitor skips only the notification.
                if (m_monitor != null)
                    m_monitor.FireBringClientToFront();
            }
        }

        /// <summary>
        /// Sets the specified SerializationInfo to be the assigned object's serialized representation. 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            info.AddValue(BRINGTOFRONT_DEVICEID, m_deviceID);
        }

        public override object Clone()
        {
            // The trigger flags are not copied, so a clone starts with no item triggered; DeviceID
            // and Disabled are carried over.
            BringToFrontAction instance = new BringToFrontAction(RestoreTarget, Monitor, DeviceID)
            {
                DeviceID = DeviceID,
                Disabled = Disabled
            };
            return instance;
        }
    }
}
