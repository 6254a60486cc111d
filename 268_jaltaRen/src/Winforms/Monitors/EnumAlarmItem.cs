#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using jaltaRen.Common;
using jaltaRen.Alarms.Common;
using jaltaRen.Alarms.Client;
using jaltaRen.WinForms.CustomControls;
using Xceed.Grid;
using Xceed.Grid.Editors;


#endregion

namespace jaltaRen.WinForms.Monitors
{    
    /// <summary>
    /// AlarmItem for use in a complex datasource alarm.
    /// </summary>
    public class EnumAlarmItem : PerformanceVariableAlarmItem
    {
        /// <summary>
        /// Editor (datepicker) for use in the grid to change start/end date of an alarm.
        /// </summary>
        protected static GridDateTimePicker m_datePickerEdit;

        /// <summary>
        /// Viewer (enumcombobox) for use in the grid to change the population name.
        /// </summary>
        protected static GridComboBox m_comboBoxEdit;

        /// <summary>
        /// Editor (checkcolorControl) for use in the grid to change color of an alarm.
        /// </summary>
        protected static CheckColourControl m_checkColourEdit;

        /// <summary>
        /// Viewer (checkcolorControl) for use in the grid to change color of an alarm.
        /// </summary>
        protected static CheckColourControl m_checkColourViewer;

        /// <summary>
        /// Editor (buttoncheckControl) for use in the grid to change sound attachment of an alarm.
        /// </summary>
        protected static ButtonCheckControl m_soundCheckControlEdit;

        /// <summary>
        /// Viewer (buttoncheckControl) for use in the grid to change sound attachment of an alarm.
        /// </summary>
        protected static ButtonCheckControl m_soundCheckControlViewer;

        /// <summary>
        /// Editor (buttoncheckControl) for use in the grid to change notification attachment of an alarm.
        /// </summary>
        protected static ButtonCheckControl m_notificationCheckControlEdit;

        /// <summary>
        /// Viewer (buttoncheckControl) for use in the grid to change notification attachment of an alarm.
        /// </summary>
        protected static ButtonCheckControl m_notificationCheckControlViewer;

        /// <summary>
        /// Editor (checkcontrol) for use in the grid to change the bring to front behavior in an alarm.
        /// </summary>
        protected static CheckControl m_bringToFrontCheckControlEdit;

        /// <summary>
        /// Viewer (checkcontrol) for use in the grid to change the bring to front behavior in an alarm.
        /// </summary>
        protected static CheckControl m_bringToFrontCheckControlViewer;

        /// <summary>
        /// Flag used to stop the check controls from popping up a sound config dialog upon update.
        /// </summary>
        protected static bool m_bIsSettingEditorValue;

        /// <summary>
        /// Monitor configured with this alarm item.
        /// </summary>
        protected static MonitorBase m_monitor;

        /// <summary>
        /// Selection changed event
        /// </summary>
        public static event EventHandler<EnumAlarmItemEventArgs> SelectionChanged;

        /// <summary>
        /// The time-based alarm editor.
        /// </summary>
        public static GridDateTimePicker DatePickerEditor
        {
            get
            {
                return m_datePickerEdit;
            }
        }

        /// <summary>
        /// The enum based alarm editor.
        /// </summary>
        public static GridComboBox EnumEditor
        {
            get
            {
                return m_comboBoxEdit;
            }
        }

        /// <summary>
        /// The colour based alarm editor.
        /// </summary>
        public static CheckColourControl ColourEditor
        {
            get
            {
                return m_checkColourEdit;
            }
        }

        /// <summary>
        /// The colour based alarm viewer.
        /// </summary>
        public static CheckColourControl ColourViewer
        {
            get
            {
                return m_checkColourViewer;
            }
        }

        /// <summary>
        /// The sound based alarm editor.
        /// </summary>
        public static ButtonCheckControl SoundEditor
        {
            get
            {
                return m_soundCheckControlEdit;
            }
        }

        /// <summary>
        /// The sound based alarm viewer.
        /// </summary>
        public static ButtonCheckControl SoundViewer
        {
            get
            {
                return m_soundCheckControlViewer;
            }
        }

        /// <summary>
        /// The notification based alarm editor.
        /// </summary>
        public static ButtonCheckControl NotificationEditor
        {
            get
            {
                return m_notificationCheckControlEdit;
            }
        }

        /// <summary>
        /// The notification based alarm viewer.
        /// </summary>
        public static ButtonCheckControl NotificationViewer
        {
            get
            {
                return m_notificationCheckControlViewer;
            }
        }

        /// <summary>
        /// The bring to front editor checkbox control for the alarm and grid.
        /// </summary>
        public static CheckControl BringToFrontEditor
        {
            get
            {
                return m_bringToFrontCheckControlEdit;
            }
        }

        /// <summary>
        /// The bring to front viewer checkbox control for the alarm and grid.
        /// </summary>
        public static CheckControl BringToFrontViewer
        {
            get
            {
                return m_bringToFrontCheckControlViewer;
            }
        }

        /// <summary>
        /// Monitor configured with this alarm item.
        /// </summary>
        public static MonitorBase CurrentMonitor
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
        /// Reference to foregroundcolor stored within the contained Alarm.
        /// </summary>
        public virtual object ForegroundColor
        {
            // Returns DBNull rather than null when no fore colour is set, so the grid shows an
            // empty cell. A set colour comes back as its ARGB int, for example opaque red gives
            // -65536 (0xFFFF0000). The alarm is expected to carry an IColourAction, because the
            // lookup result is used without a null check.
            get
            {
                // import the current value
                IColourAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is IColourAction)
                    {
                        action = iAction as IColourAction;
                        break;
                    }
                }

                object returnValue = null;
                if (action.ForeColor == Color.Empty)
                {
                    returnValue = DBNull.Value;
                }
                else
                {
                    returnValue = action.ForeColor.ToArgb();
                }

                return returnValue;
            }

            // DBNull clears the fore colour back to Color.Empty, and any other value is converted
            // to an int and read as ARGB. Only the first IColourAction in the alarm's action list
            // is changed.
            set
            {
                // import the current value
                IColourAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is IColourAction)
                    {
                        action = iAction as IColourAction;
                        break;
                    }
                }


                if (value.Equals(DBNull.Value))
                {
                    action.ForeColor = Color.Empty;
                }
                else
                {
                    action.ForeColor = Color.FromArgb(Convert.ToInt32(value));
                }

                OnItemChanged();
            }
        }

        /// <summary>
        /// Reference to backgroundcolor stored within the contained Alarm.
        /// </summary>
        public virtual object Backgroundcolor
        {
            // Follows the same rule as ForegroundColor: an empty back colour comes back as DBNull,
            // and a set one comes back as its ARGB int.
            get
            {
                // import the current value
                IColourAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is IColourAction)
                    {
                        action = iAction as IColourAction;
                        break;
                    }
                }

                object returnValue = null;
                if (action.BackColor == Color.Empty)
                {
                    returnValue = DBNull.Value;
                }
                else
                {
                    returnValue = action.BackColor.ToArgb();
                }

                return returnValue;
            }
            // The cast to int here is a direct unbox, unlike the Convert.ToInt32 in the fore
            // colour setter, so the value passed in has to be a boxed int.
            set
            {
                // import the current value
                IColourAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is IColourAction)
                    {
                        action = iAction as IColourAction;
                        break;
                    }
                }

                if (value.Equals(DBNull.Value))
                {
                    action.BackColor = Color.Empty;
                }
                else
                {
                    action.BackColor = Color.FromArgb((int)value);
                }

                OnItemChanged();
            }
        }

        /// <summary>
        /// Reference to SoundAction stored within the contained Alarm.
        /// </summary>
        public virtual object SoundAction
        {
            get
            {
                SoundAction retVal = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is SoundAction)
                    {
                        retVal = iAction as SoundAction;
                        break;
                    }
                }

                return retVal;
            }
            // This setter replaces the action rather than editing it: any existing SoundAction is
            // removed first, then the new one is added. Assigning null or a non-SoundAction object
            // just removes the sound. The same remove-then-add pattern is used by EmailAction,
            // NotificationAction and BringToFrontAction.
            set
            {
                SoundAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is SoundAction)
                    {
                        action = iAction as SoundAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(action);

                action = value as SoundAction;
                if (action != null)
                {
                    m_alarm.AddAction(action);
                }

                OnItemChanged();
            }
        }

        /// <summary>
        /// Reference to EmailAction stored within the contained Alarm.
        /// </summary>
        public virtual object EmailAction
        {
            get
            {
                EmailAction retVal = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is EmailAction)
                    {
                        retVal = iAction as EmailAction;
                        break;
                    }
                }

                return retVal;
            }
            set
            {
                EmailAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is EmailAction)
                    {
                        action = iAction as EmailAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(action);

                action = value as EmailAction;
                if (action != null)
                {
                    m_alarm.AddAction(action);
                }

                OnItemChanged();
            }
        }

        /// <summary>
        /// Reference to NotificationAction stored within the contained Alarm.
        /// </summary>
        public virtual object NotificationAction
        {
            get
            {
                NotificationAction retVal = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is NotificationAction)
                    {
                        retVal = iAction as NotificationAction;
                        break;
                    }
                }

                return retVal;
            }
            set
            {
                NotificationAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is NotificationAction)
                    {
                        action = iAction as NotificationAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(action);

                action = value as NotificationAction;
                if (action != null)
                {
                    m_alarm.AddAction(action);
                }

                OnItemChanged();
            }
        }

        /// <summary>
        /// Reference to BringToFrontAction stored within the contained Alarm.
        /// </summary>
        public virtual object BringToFrontAction
        {
            get
            {
                BringToFrontAction retVal = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is BringToFrontAction)
                    {
                        retVal = iAction as BringToFrontAction;
                        break;
                    }
                }

                return retVal;
            }
            set
            {
                BringToFrontAction action = null;
                foreach (IAction iAction in m_alarm.Actions)
                {
                    if (iAction is BringToFrontAction)
                    {
                        action = iAction as BringToFrontAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(action);

                action = value as BringToFrontAction;
                if (action != null)
                {
                    m_alarm.AddAction(action);
                }

                OnItemChanged();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        static EnumAlarmItem()
        {
            // create the shared editor controls for the grid
            m_checkColourEdit = new CheckColourControl();
            m_checkColourViewer = new CheckColourControl();

            m_soundCheckControlEdit = new ButtonCheckControl();
            m_soundCheckControlEdit.ButtonPressed += new ButtonPressedHandler(checkControlEdit_ButtonPressed);
            m_soundCheckControlEdit.CheckedChanged += new CheckedChangedHandler(checkControlEdit_CheckedChanged);

            m_soundCheckControlViewer = new ButtonCheckControl();

            m_notificationCheckControlEdit = new ButtonCheckControl();
            m_notificationCheckControlEdit.ButtonPressed += new ButtonPressedHandler(notificationCheckControlEdit_ButtonPressed);
            m_notificationCheckControlEdit.CheckedChanged += new CheckedChangedHandler(notificationCheckControlEdit_CheckedChanged);
            
            m_notificationCheckControlViewer = new ButtonCheckControl();

            m_bringToFrontCheckControlEdit = new CheckControl();
            m_bringToFrontCheckControlEdit.CheckedChanged += new CheckedChangedHandler(bringToFrontCheckControlEdit_CheckedChanged);

            m_comboBoxEdit = new GridComboBox();
            m_comboBoxEdit.SelectionChangeCommitted += new EventHandler(m_comboBoxEdit_SelectionChangeCommitted);

            m_bringToFrontCheckControlViewer = new CheckControl();

            m_datePickerEdit = new GridDateTimePicker();
        }

        /// <summary>
        /// Handle the selection changed event
        /// </summary>
        private static void m_comboBoxEdit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The event is raised with a null sender, because the combo box is shared and has no
            // owning item. SelectedValue is the Enum key of the chosen pair, as set by
            // ValueMember.
            EventsHelper.Fire(SelectionChanged, null, new EnumAlarmItemEventArgs((Enum)m_comboBoxEdit.SelectedValue));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">The deviceID</param>
        /// <param name="alarm">The alarm configuration.</param>
        /// <param name="propertyName">The property name</param>
        /// <param name="displayName">The display name.</param>
        public EnumAlarmItem(Guid deviceID, Alarm alarm, string propertyName, string displayName)
            : base(alarm)
        {
            m_deviceID = deviceID;

            // build the grid-friendly-name/field id mapping
            if (!string.IsNullOrEmpty(propertyName))
            {
                m_enumFieldMapping.Add(propertyName, displayName);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="alarm"></param>
        public EnumAlarmItem(Guid deviceID, Alarm alarm)
            :this(deviceID, alarm, string.Empty, string.Empty)
        {
           
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">The deviceID</param>
        /// <param name="alarm">The alarm configuration.</param>
        /// <param name="propertyName">The property name</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="enumDatasource">The enum values to display in this item's editor.</param>
        public EnumAlarmItem(Guid deviceID, Alarm alarm, List<KeyValuePair<Enum, string>> enumDatasource, string propertyName, string displayName)
            : this(deviceID, alarm, propertyName, displayName)
        {
            // This overwrites the data source of the static combo box, so the item built most
            // recently decides the choices shown for all rows.
            m_comboBoxEdit.DataSource = enumDatasource;
            m_comboBoxEdit.DisplayMember = "Value";
            m_comboBoxEdit.ValueMember = "Key";
        }

        /// <summary>
        /// The performance variable name to use in the grid
        /// </summary>
        public override string PerformanceVariableName
        {
            get
            {
                Condition c = m_alarm.Conditions[0];
                IConditionItem ci = c.ConditionItems[0];

                return ci.PropertyToEvaluate;
            }
            // The condition item is taken out, edited and then added back, rather than changed in
            // place. This setter reads only the first condition and its first item, so both of
            // those have to exist.
            set
            {
                Condition c = m_alarm.Conditions[0];
                IConditionItem ci = c.ConditionItems[0];
                c.RemoveConditionItem(ci);
                ci.PropertyToEvaluate = value;
                c.AddConditionItem(ci);

                // also update the color action
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is XceedCellColourAction)
                    {
                        XceedCellColourAction cellAction = action as XceedCellColourAction;
                        // Cell colour actions for mapped enum fields are keyed by their display
                        // name, while other fields use the property name itself.
                        if (IsEnumField(value))
                            cellAction.FieldName = GetEnumFriendlyName(value);
                        else
                            cellAction.FieldName = value;
                    }
                }
            }
        }

        /// <summary>
        /// Key/Value pair for mapping enum fields so they vary from the dropdowns
        /// </summary>
        private Dictionary<string,string> m_enumFieldMapping = new Dictionary<string, string>();

        /// <summary>
        /// Returns the friendly name associated with a property name
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetEnumFriendlyName(string value)
        {
            if (m_enumFieldMapping.ContainsKey(value))
                return m_enumFieldMapping[value];
            else
                return string.Empty;
        }

        /// <summary>
        /// Checks to see if the property name exists within our mapping
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsEnumField(string value)
        {
            return m_enumFieldMapping.ContainsKey(value);
        }

        /// <summary>
        /// The enum type (e.g. Alert, DN_State, etc.)
        /// </summary>
        public object Type
        {
            // The watched enum value is the first entry of the ListConditionItem's value list. The
            // first condition item has to be a ListConditionItem, otherwise lci is null.
            get
            {
                Condition c = m_alarm.Conditions[0];
                IConditionItem ci = c.ConditionItems[0];
                ListConditionItem lci = ci as ListConditionItem;
                return lci.ValueList[0];
            }
            // Replaces the whole value list with a single value, so an item only ever watches one
            // enum value.
            set
            {
                Condition c = m_alarm.Conditions[0];
                IConditionItem ci = c.ConditionItems[0];
                c.RemoveConditionItem(ci);
                ListConditionItem lci = ci as ListConditionItem;
                lci.ValueList.Clear();
                lci.ValueList.Add(value);
                c.AddConditionItem(lci);

                OnItemChanged();
            }
        }

        #region checkcontrol callbacks

        /// <summary>
        /// Handler to edit the sound config.
        /// </summary>
        /// <param name="cell"></param>
        private static void checkControlEdit_ButtonPressed(Cell cell)
        {
            // grab the current sound action
            SoundAction sa = null;
            if (cell.Value != null)
            {
                sa = cell.Value as SoundAction;
            }

            // pop the config dialog
            AlarmSoundConfiguration eventSoundConfig = new AlarmSoundConfiguration(sa);
            if (eventSoundConfig.ShowDialog() == DialogResult.OK)
            {
                // Apply the sound action
                cell.Value = eventSoundConfig.SoundAction;


                // Apply the checkbox back to the checked state
                m_bIsSettingEditorValue = true;
                // The flag is raised around SetControlValue so that the CheckedChanged handler
                // this fires does not open the dialog a second time.
                cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
                m_bIsSettingEditorValue = false;
            }
            eventSoundConfig.Dispose();
        }

        /// <summary>
        /// Handler to bring up the sound config if this alarm had no sound associated.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private static bool checkControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            // Returning false vetoes the check. Unchecking always goes through without a prompt.
            bool bApply = newValue;

            // A dialog opens only when the user checks the box, not when code sets the editor
            // value.
            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                // grab the current sound action
                SoundAction sa = null;
                if (cell.Value != null)
                {
                    sa = cell.Value as SoundAction;
                }

                // pop the config dialog
                AlarmSoundConfiguration eventSoundConfig = new AlarmSoundConfiguration(sa);
                if (DialogResult.OK == eventSoundConfig.ShowDialog())
                {
                    // Apply the sound action
                    cell.Value = eventSoundConfig.SoundAction;

                    // Apply the checkbox back to the checked state
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;

                }
                else
                {   // since they clicked cancel, don't check the checkbox
                    // The user cancelled the dialog, so the box stays unchecked and no sound is
                    // attached.
                    bApply = false;
                }
                eventSoundConfig.Dispose();
            }

            return bApply;
        }

        /// <summary>
        /// Handler to edit the notification config.
        /// </summary>
        /// <param name="cell"></param>
        private static void notificationCheckControlEdit_ButtonPressed(Cell cell)
        {
            // grab the current notification action
            NotificationAction action = null;
            if (cell.Value != null)
            {
                action = cell.Value as NotificationAction;
            }

            // find a parent form to use as the modal dialog's owner
            System.Windows.Forms.Control lastControl = cell.GridControl;
            System.Windows.Forms.Control parentControl = null;
            System.Windows.Forms.Form form = null;

            if (lastControl.Parent != null)
            {
                parentControl = lastControl.Parent;
            }
            else if (lastControl is System.Windows.Forms.Form &&
                (lastControl as System.Windows.Forms.Form).Owner != null)
            {
                parentControl = (lastControl as System.Windows.Forms.Form).Owner;
            }

            // is the starting control a form?
            if (lastControl is System.Windows.Forms.Form && form == null)
            {
                form = lastControl as Form;
            }

            while (parentControl != null)
            {
                // move up the control heirarchy
                lastControl = parentControl;

                // get the control's parent
                parentControl = null;
                if (lastControl.Parent != null)
                {
                    parentControl = lastControl.Parent;
                }
                else if (lastControl is System.Windows.Forms.Form &&
                  (lastControl as System.Windows.Forms.Form).Owner != null)
                {
                    parentControl = (lastControl as System.Windows.Forms.Form).Owner;
                }

                // is the last checked control a form?
                if (lastControl is System.Windows.Forms.Form && form == null)
                {
                    form = lastControl as Form;
                }
            }

            // get the alarm configuration with the variable type
            AlarmConfiguration ac = form as AlarmConfiguration;

            // pop the config dialog
            AlarmNotificationConfiguration notificationConfig = new AlarmNotificationConfiguration(lastControl as Form, action, ac.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, ac.ValueMappings);
            if (notificationConfig.ShowDialog() == DialogResult.OK)
            {
                // Apply the notification action
                cell.Value = notificationConfig.NotificationAction;


                // Apply the checkbox back to the checked state
                m_bIsSettingEditorValue = true;
                cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
                m_bIsSettingEditorValue = false;
            }
        }

        /// <summary>
        /// Handler to bring up the notification config if this alarm had no notification associated.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private static bool notificationCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            bool bApply = newValue;

            // Uses the same veto and re-entry rules as the sound handler: a dialog opens only on a
            // user check, and cancelling leaves the box unchecked.
            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                // grab the current notification action
                NotificationAction action = null;
                if (cell.Value != null)
                {
                    action = cell.Value as NotificationAction;
                }

                // find a parent form to use as the modal dialog's owner
                System.Windows.Forms.Control lastControl = cell.GridControl;
                System.Windows.Forms.Control parentControl = null;
                System.Windows.Forms.Form form = null;

                if (lastControl.Parent != null)
                {
                    parentControl = lastControl.Parent;
                }
                else if (lastControl is System.Windows.Forms.Form &&
                    (lastControl as System.Windows.Forms.Form).Owner != null)
                {
                    parentControl = (lastControl as System.Windows.Forms.Form).Owner;
                }

                // is the starting control a form?
                if (lastControl is System.Windows.Forms.Form && form == null)
                {
                    form = lastControl as Form;
                }

                while (parentControl != null)
                {
                    // move up the control heirarchy
                    lastControl = parentControl;

                    // get the control's parent
                    parentControl = null;
                    if (lastControl.Parent != null)
                    {
                        parentControl = lastControl.Parent;
                    }
                    else if (lastControl is System.Windows.Forms.Form &&
                      (lastControl as System.Windows.Forms.Form).Owner != null)
                    {
                        parentControl = (lastControl as System.Windows.Forms.Form).Owner;
                    }

                    // is the last checked control a form?
                    if (lastControl is System.Windows.Forms.Form && form == null)
                    {
                        form = lastControl as Form;
                    }
                }

                // get the alarm configuration with the variable type
                AlarmConfiguration ac = form as AlarmConfiguration;

                // pop the config dialog
                AlarmNotificationConfiguration notificationConfig = new AlarmNotificationConfiguration(lastControl as Form, action, ac.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, ac.ValueMappings);
                if (DialogResult.OK == notificationConfig.ShowDialog())
                {
                    // Apply the notification action
                    cell.Value = notificationConfig.NotificationAction;

                    // Apply the checkbox back to the checked state
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;

                }
                else
                {   // since they clicked cancel, don't check the checkbox
                    bApply = false;
                }
            }

            return bApply;
        }

        /// <summary>
        /// Handler that applies a new bring to front action to the cell when the checkbox is checked.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private static bool bringToFrontCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            bool bApply = newValue;

            // No dialog is shown here. Checking the box builds a new BringToFrontAction tied to
            // the top-level form and the shared static monitor.
            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                // find a parent form to use as the modal dialog's owner
                System.Windows.Forms.Control lastControl = cell.GridControl;
                System.Windows.Forms.Control parentControl = null;

                if (lastControl.Parent != null)
                {
                    parentControl = lastControl.Parent;
                }
                else if (lastControl is System.Windows.Forms.Form &&
                    (lastControl as System.Windows.Forms.Form).Owner != null)
                {
                    parentControl = (lastControl as System.Windows.Forms.Form).Owner;
                }


                while (parentControl != null)
                {
                    // move up the control heirarchy
                    lastControl = parentControl;

                    // get the control's parent
                    parentControl = null;
                    if (lastControl.Parent != null)
                    {
                        parentControl = lastControl.Parent;
                    }
                    else if (lastControl is System.Windows.Forms.Form &&
                      (lastControl as System.Windows.Forms.Form).Owner != null)
                    {
                        parentControl = (lastControl as System.Windows.Forms.Form).Owner;
                    }
                }

                // CurrentMonitor should be set before this runs, since its current value is
                // captured into the action.
                cell.Value = new BringToFrontAction(lastControl as Form, m_monitor, (Guid)cell.ParentRow.Cells["DeviceID"].Value);


                // Apply the checkbox back to the checked state
                m_bIsSettingEditorValue = true;
                cell.ParentGrid.Columns["BringToFrontAction"].CellEditor.SetControlValue(cell.Value, null);
                m_bIsSettingEditorValue = false;
            }

            return bApply;
        }

        #endregion

        /// <summary>
        /// Override of Equals. Attributes are checked to see if they are consistent for equality evaluation.
        /// Attributes include:
        /// PropertyToEvaluate - the device variable
        /// Type - List of values for the list condition item
        /// consistent Hashcodes are also required
        /// </summary>
        /// <param name="obj">Parameter to be checked for equality</param>
        /// <param name="useDeviceID">Parameter to indicate there is a device id</param>
        /// <returns>bool value</returns>
        public override bool Equals(object obj, bool useDeviceID)
        {
            bool returnvalue = false;

            if (obj is EnumAlarmItem)
            {
                EnumAlarmItem equatableObject = obj as EnumAlarmItem;

                returnvalue = base.Equals(obj, useDeviceID);
                // Compares the watched value and the cell colours, which are DBNull or ARGB ints.
                returnvalue = returnvalue && (this.Type.Equals(equatableObject.Type));
                returnvalue = returnvalue && (this.ForegroundColor.Equals(equatableObject.ForegroundColor));
                returnvalue = returnvalue && (this.ForegroundColor.Equals(equatableObject.ForegroundColor));
                returnvalue = returnvalue && (this.Backgroundcolor.Equals(equatableObject.Backgroundcolor));

                // A null SoundAction on this side only matches a null on the other side.
                // EmailAction and BringToFrontAction are not part of the comparison.
                if (this.SoundAction != null)
                {
                    returnvalue = returnvalue && (this.SoundAction.Equals(equatableObject.SoundAction));
                }
                else
                {
                    returnvalue = returnvalue && (equatableObject.SoundAction == null);
                }

                if (this.NotificationAction != null)
                {
                    returnvalue = returnvalue && (this.NotificationAction.Equals(equatableObject.NotificationAction));
                }
                else
                {
                    returnvalue = returnvalue && (equatableObject.NotificationAction == null);
                }
            }

            return returnvalue;
        }

        /// <summary>
        /// Hashcode override
        /// </summary>
        /// <returns>Hash code of object</returns>
        public override int GetHashCode()
        {
            // Delegates to the base class, so the fields compared in Equals are not part of the
            // hash.
            return base.GetHashCode();
        }

        public override object Clone()
        {
            // The copy is an EnumAlarmItem built from a cloned alarm, and the enum field mapping
            // is carried over.
            EnumAlarmItem clone = new EnumAlarmItem(DeviceID, this.m_alarm.Clone() as Alarm);
            foreach (KeyValuePair<string, string> pair in m_enumFieldMapping)
            {
                clone.m_enumFieldMapping.Add(pair.Key, pair.Value);
            }
            return clone;
        }

        public override int CompareTo(object obj)
        {
            // Always returns 1, whatever obj is.
            return 1;
        } 
    }

    /// <summary>
    /// Event args indicating the value of an enum
    /// </summary>
    public class EnumAlarmItemEventArgs : EventArgs
    {
        /// <summary>
        /// The Value of the enum
        /// </summary>
        public System.Enum Value { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public EnumAlarmItemEventArgs(System.Enum value)
        {
            Value = value;
        }
    }
}
