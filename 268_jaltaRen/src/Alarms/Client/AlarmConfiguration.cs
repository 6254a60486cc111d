using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Client;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Common;

namespace jaltaRen.Alarms.Client
{
    /// <summary>
    /// The alarm set-up dialog of the monitors: the user picks a device (or the whole monitor)
    /// and a performance variable, adds an alarm item for them through the monitor's create
    /// handler, and edits the items in a ThresholdsGrid. The monitor reads the result back through
    /// Alarms after ShowDialog answers OK; the alarm items' own editors read VariableType and
    /// ValueMappings off their parent form. Written from its callers (the monitors and alarm
    /// helpers, the alarm item classes).
    /// </summary>
    public class AlarmConfiguration : Form
    {
        private readonly AlarmItemCollection mAlarms = new AlarmItemCollection();
        private readonly List<DeviceIDItem> mDevices;
        private readonly PerformanceVariable[] mVariables;
        private readonly CreateAlarmItemHandler mCreateHandler;
        private readonly bool mEntireMonitorOnly;

        private readonly ComboBox mDeviceList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly ComboBox mVariableList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly Button mAddButton = new Button { Text = Strings.AddValue, AutoSize = true };
        private readonly ThresholdsGrid mGrid = new ThresholdsGrid { Dock = DockStyle.Fill };

        /// <summary>
        /// aAllowDeviceAlarms: the device list is offered (the live monitors pass true); when
        /// false the items are for the whole monitor only, as aEntireMonitorOnly asks (the
        /// by-period monitors pass false, true).
        /// </summary>
        public AlarmConfiguration(AlarmConfigurationData aData, bool aAllowDeviceAlarms, bool aEntireMonitorOnly)
            : this(aData.DeviceItems != null ? aData.DeviceItems.ToArray() : new DeviceIDItem[0], aData.PerformanceVariables,
                   aData.AlarmCollection, null, aData.AlarmCreateHandler, aData.VariableType, aData.ValueMapping,
                   aAllowDeviceAlarms, aEntireMonitorOnly)
        {
        }

        public AlarmConfiguration(DeviceIDItem[] aDevices, PerformanceVariable[] aVariables, AlarmItemCollection aAlarmItems,
            ColumnInfo[] aColumns, CreateAlarmItemHandler aCreateHandler, eVARIABLE_TYPE aVariableType, VariableValueMappings aValueMappings)
            : this(aDevices, aVariables, aAlarmItems, aColumns, aCreateHandler, aVariableType, aValueMappings, true, false)
        {
        }

        public AlarmConfiguration(DeviceIDItem[] aDevices, PerformanceVariable[] aVariables, AlarmItemCollection aAlarmItems,
            ColumnInfo[] aColumns, CreateAlarmItemHandler aCreateHandler, eVARIABLE_TYPE aVariableType, VariableValueMappings aValueMappings,
            bool aAllowDeviceAlarms, bool aEntireMonitorOnly)
        {
            mDevices = new List<DeviceIDItem>(aDevices ?? new DeviceIDItem[0]);
            mVariables = aVariables ?? new PerformanceVariable[0];
            mCreateHandler = aCreateHandler;
            mEntireMonitorOnly = aEntireMonitorOnly || !aAllowDeviceAlarms;
            VariableType = aVariableType;
            ValueMappings = aValueMappings;

            // The dialog edits copies: Cancel leaves the monitor's alarms as they were.
            if (aAlarmItems != null)
            {
                foreach (AlarmItem item in aAlarmItems)
                {
                    mAlarms.Add((AlarmItem)item.Clone());
                }
            }

            Text = Strings.AlarmsTitle;
            StartPosition = FormStartPosition.CenterParent;
            Width = 760;
            Height = 480;

            mDeviceList.Items.Add(Strings.ApplyAlarmToAllMessage);
            foreach (DeviceIDItem device in mDevices)
            {
                mDeviceList.Items.Add(string.Format("[{0}] {1}", device.Reporting, device.Name));
            }
            mDeviceList.SelectedIndex = 0;
            mDeviceList.Enabled = !mEntireMonitorOnly;
            foreach (PerformanceVariable variable in mVariables)
            {
                mVariableList.Items.Add(variable.DisplayName);
            }
            if (mVariableList.Items.Count > 0)
                mVariableList.SelectedIndex = 0;
            mAddButton.Click += (sender, e) => AddAlarmItem();
            mGrid.CreateAlarmItemHandler = aCreateHandler;
            mGrid.EnumSelectionChanged += (sender, e) => mAddButton.Enabled = e.Enable;

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { mDeviceList, mVariableList, mAddButton });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(mGrid);
            Controls.Add(top);
            Controls.Add(bottom);

            mGrid.DataSource = mAlarms;
            if (aColumns != null)
                mGrid.ColumnDefinitions = aColumns;
        }

        /// <summary>The alarm items as the user left them.</summary>
        public AlarmItemCollection Alarms { get { return mAlarms; } }

        public eVARIABLE_TYPE VariableType { get; private set; }

        public VariableValueMappings ValueMappings { get; private set; }

        /// <summary>
        /// Adds an item for the chosen variable, from the variable's alarm template: for the chosen
        /// device, or for the whole monitor (device Guid.Empty, scope EntireMonitor).
        /// </summary>
        private void AddAlarmItem()
        {
            if (mCreateHandler == null || mVariableList.SelectedIndex < 0)
                return;
            PerformanceVariable variable = mVariables[mVariableList.SelectedIndex];
            bool wholeMonitor = mEntireMonitorOnly || mDeviceList.SelectedIndex <= 0;
            Guid deviceId = wholeMonitor ? Guid.Empty : mDevices[mDeviceList.SelectedIndex - 1].PKey;
            Alarm alarm = variable.AlarmTemplate != null ? (Alarm)variable.AlarmTemplate.Clone() : new Alarm();
            AlarmItem item = mCreateHandler(deviceId, alarm, variable);
            if (item == null)
                return;
            if (wholeMonitor)
                item.Scope = AlarmItemScope.EntireMonitor;
            mAlarms.Add(item);
        }
    }
}
