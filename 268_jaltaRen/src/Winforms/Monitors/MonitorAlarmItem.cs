/*
 * Wraps one monitor alarm as a grid row item. Its colour action, its sound, notification,
 * bring-to-front and email actions, and the first condition's variable name and bounds appear as
 * properties a grid can bind to, and each setter edits the underlying alarm and then calls
 * OnItemChanged. The editor and viewer controls are static and shared by every item. The static
 * constructor wires only the editor controls, to handlers that open configuration dialogs when a
 * box is ticked or its button pressed. Those handlers write the chosen action into the cell, push
 * it back into the column's cell editor while m_bIsSettingEditorValue is raised, and keep the last
 * action per cell in m_cachedValues so that unticking and re-ticking reopens it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.CustomControls;

using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    public class MonitorAlarmItem : ThresholdAlarmItem
    {
        /// <summary>
        /// Editor and viewer controls are static, so one instance of each is shared by every item
        /// and every grid; only the editor instances get handlers, in the static constructor.
        /// </summary>
        protected static CheckColourControl m_checkColourEdit = new CheckColourControl();
        protected static CheckColourControl m_checkColourViewer = new CheckColourControl();

        protected static ButtonCheckControl m_soundCheckControlEdit = new ButtonCheckControl();

        protected static ButtonCheckControl m_soundCheckControlViewer = new ButtonCheckControl();

        protected static ButtonCheckControl m_notificationCheckControlEdit = new ButtonCheckControl();

        protected static ButtonCheckControl m_notificationCheckControlViewer = new ButtonCheckControl();

        protected static CheckControl m_bringToFrontCheckControlEdit = new CheckControl();

        protected static CheckControl m_bringToFrontCheckControlViewer = new CheckControl();

        protected static ButtonCheckControl m_emailCheckControlEdit = new ButtonCheckControl();

        protected static ButtonCheckControl m_emailCheckControlViewer = new ButtonCheckControl();

        /// <summary>
        /// Holds the last action seen in each cell. It is stored when a box is unticked or a dialog
        /// returns OK, and is used to prefill the dialog when that cell is ticked again. One
        /// dictionary serves sound, notification and email cells alike; each handler reads its
        /// entry with as, so an entry of another action type reads as null.
        /// </summary>
        protected static Dictionary<Cell, Object> m_cachedValues = new Dictionary<Cell, Object>();

        /// <summary>
        /// Raised only around the SetControlValue calls in the handlers. If that call raises
        /// CheckedChanged with true, the handler skips its dialog branch instead of opening a
        /// second dialog.
        /// </summary>
        protected static bool m_bIsSettingEditorValue;

        public static CheckColourControl ColourEditor
        {
            get { return m_checkColourEdit; }
        }

        public static CheckColourControl ColourViewer
        {
            get { return m_checkColourViewer; }
        }

        public static ButtonCheckControl SoundEditor
        {
            get { return m_soundCheckControlEdit; }
        }

        public static ButtonCheckControl SoundViewer
        {
            get { return m_soundCheckControlViewer; }
        }

        public static ButtonCheckControl NotificationEditor
        {
            get { return m_notificationCheckControlEdit; }
        }

        public static ButtonCheckControl NotificationViewer
        {
            get { return m_notificationCheckControlViewer; }
        }

        public static CheckControl BringToFrontEditor
        {
            get { return m_bringToFrontCheckControlEdit; }
        }

        public static CheckControl BringToFrontViewer
        {
            get { return m_bringToFrontCheckControlViewer; }
        }

        public static ButtonCheckControl EmailEditor
        {
            get { return m_emailCheckControlEdit; }
        }

        public static ButtonCheckControl EmailViewer
        {
            get { return m_emailCheckControlViewer; }
        }

        /// <summary>
        /// Passed into every BringToFrontAction made when a bring-to-front box is ticked; whatever
        /// is set here, null included, is passed on as it stands.
        /// </summary>
        protected static MonitorBase m_monitor;

        public static MonitorBase CurrentMonitor
        {
            get { return m_monitor; }
            set { m_monitor = value; }
        }


        /// <summary>
        /// Exposes the first colour action's fore colour as a boxed ARGB int, with DBNull standing
        /// for Color.Empty so a grid cell can show no colour; for example Color.Red reads as
        /// -65536. The setter converts with Convert.ToInt32, so any numeric boxed type is accepted.
        /// </summary>
        public virtual object ForegroundColor
        {
            get
            {
                // Assumes the alarm holds at least one IColourAction; only the first one found is
                // read or changed.
                IColourAction action = m_alarm.Actions.OfType<IColourAction>().FirstOrDefault();
                return action.ForeColor == Color.Empty ? DBNull.Value : (object)action.ForeColor.ToArgb();
            }
            set
            {
                IColourAction action = m_alarm.Actions.OfType<IColourAction>().FirstOrDefault();
                action.ForeColor = value.Equals(DBNull.Value) 
                    ? Color.Empty 
                    : Color.FromArgb(Convert.ToInt32(value));
                OnItemChanged();
            }
        }

        /// <summary>
        /// Same mapping as ForegroundColor, for the back colour. The setter unboxes with (int), so
        /// a value other than DBNull must be a boxed int; a boxed long would throw
        /// InvalidCastException.
        /// </summary>
        public virtual object Backgroundcolor
        {
            get
            {
                IColourAction action = m_alarm.Actions.OfType<IColourAction>().FirstOrDefault();
                return action.BackColor == Color.Empty ? DBNull.Value : (object)action.BackColor.ToArgb();
            }
            set
            {
                IColourAction action = m_alarm.Actions.OfType<IColourAction>().FirstOrDefault();
                action.BackColor = value.Equals(DBNull.Value) 
                    ? Color.Empty 
                    : Color.FromArgb((int)value);
                OnItemChanged();
            }
        }

        /// <summary>
        /// Reads the first SoundAction on the alarm, or null if there is none. The setter removes
        /// that existing action first and adds the new one only if value is a SoundAction, so
        /// assigning null or any other type just removes the sound. The notification,
        /// bring-to-front and email properties below follow the same pattern for their own action
        /// types.
        /// </summary>
        public virtual object SoundAction
        {
            get
            {
                return m_alarm.Actions.OfType<SoundAction>().FirstOrDefault();
            }
            set
            {
                SoundAction soundAction = m_alarm.Actions.OfType<SoundAction>().FirstOrDefault();
                m_alarm.RemoveAction(soundAction);

                soundAction = value as SoundAction;
                if (soundAction != null)
                    m_alarm.AddAction(soundAction);
                OnItemChanged();
            }
        }

        public virtual object NotificationAction
        {
            get
            {
                return m_alarm.Actions.OfType<NotificationAction>().FirstOrDefault();
            }
            set
            {
                NotificationAction notificationAction = m_alarm.Actions.OfType<NotificationAction>().FirstOrDefault();
                m_alarm.RemoveAction(notificationAction);

                notificationAction = value as NotificationAction;
                if (notificationAction != null)
                    m_alarm.AddAction(notificationAction);
                OnItemChanged();
            }
        }

        public virtual object BringToFrontAction
        {
            get
            {
                return m_alarm.Actions.OfType<BringToFrontAction>().FirstOrDefault();
            }
            set
            {
                BringToFrontAction btfAction = m_alarm.Actions.OfType<BringToFrontAction>().FirstOrDefault();
                m_alarm.RemoveAction(btfAction);

                btfAction = value as BringToFrontAction;
                if (btfAction != null)
                    m_alarm.AddAction(btfAction);
                OnItemChanged();
            }
        }

        public virtual object EmailAction
        {
            get
            {
                return m_alarm.Actions.OfType<EmailAction>().FirstOrDefault();
            }
            set
            {
                EmailAction emailAction = m_alarm.Actions.OfType<EmailAction>().FirstOrDefault();
                m_alarm.RemoveAction(emailAction);

                emailAction = value as EmailAction;
                if (emailAction != null)
                    m_alarm.AddAction(emailAction);
                OnItemChanged();
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. Bring-to-front has no settings dialog, so only
        /// its CheckedChanged is hooked, and the viewer controls get no handlers at all.
        /// </summary>
        static MonitorAlarmItem()
        {
            m_soundCheckControlEdit.ButtonPressed += checkControlEdit_ButtonPressed;
            m_soundCheckControlEdit.CheckedChanged += checkControlEdit_CheckedChanged;

            m_notificationCheckControlEdit.ButtonPressed += notificationCheckControlEdit_ButtonPressed;
            m_notificationCheckControlEdit.CheckedChanged += notificationCheckControlEdit_CheckedChanged;

            m_bringToFrontCheckControlEdit.CheckedChanged += bringToFrontCheckControlEdit_CheckedChanged;

            m_emailCheckControlEdit.ButtonPressed += emailControlEdit_ButtonPressed;
            m_emailCheckControlEdit.CheckedChanged += emailControlEdit_CheckedChanged;
        }

        /// <summary>
        /// Keeps the device ID alongside the alarm; Clone passes it back in.
        /// </summary>
        public MonitorAlarmItem(Guid deviceID, Alarm alarm)
            : base(alarm)
        {
            m_deviceID = deviceID;
        }

        /// <summary>
        /// Only the first condition is read. With one condition item the name is that item's
        /// evaluated property. With several, the value is text built from the item that evaluates
        /// AgentState, and it stays empty if no such item exists.
        /// </summary>
        public override string PerformanceVariableName
        {
            get
            {
                string val = string.Empty;
                // The alarm must have at least one condition, and that condition at least one
                // item, or the indexing throws.
                Condition condition = m_alarm.Conditions[0];
                if (condition.ConditionItems.Length > 1)
                {
                    foreach (IConditionItem i in condition.ConditionItems)
                    {
                        if (i.PropertyToEvaluate.Equals("AgentState"))
                        {
                            ListConditionItem item = (ListConditionItem)i;
                            val = getStringFromStateList(item.ValueList);
                        }
                    }
                }
                else
                {
                    IConditionItem item = condition.ConditionItems[0];
                    val = item.PropertyToEvaluate;
                }
                return val;
            }
            set
            {
                // With several items only the AgentState value list is replaced, from the parsed
                // state text. With one item the evaluated property is renamed, and every
                // XceedCellColourAction's FieldName follows it so cell colouring keeps pointing at
                // the renamed field.
                Condition condition = m_alarm.Conditions[0];
                if (condition.ConditionItems.Length > 1)
                {
                    foreach (IConditionItem i in condition.ConditionItems)
                    {
                        if (i.PropertyToEvaluate.Equals("AgentState"))
                        {
                            condition.RemoveConditionItem(i);
                            ListConditionItem item = (ListConditionItem)i;
                            // getStateListFromString returns an empty list for text it does not
                            // know, so an unknown name clears the states. For example "Ringing"
                            // yields one entry, (sbyte)VEFState.Ringing, which the getter turns
                            // back into "Ringing".
                            item.ValueList.Clear();
                            item.ValueList.AddRange(getStateListFromString(value));
                            condition.AddConditionItem(item);
                        }
                    }
                }
                else
                {
                    IConditionItem item = condition.ConditionItems[0];
                    condition.RemoveConditionItem(item);
                    item.PropertyToEvaluate = value;
                    condition.AddConditionItem(item);
                    foreach (IAction i in m_alarm.Actions)
                    {
                        if (i is XceedCellColourAction)
                        {
                            XceedCellColourAction act = i as XceedCellColourAction;
                            act.FieldName = value;
                        }
                    }
                }
                OnItemChanged();
            }
        }
        
        /// <summary>
        /// With several condition items the bound comes from the item evaluating EventStartedAt,
        /// and it is null if there is none. With one item, that item must be a BoundedConditionItem
        /// or the cast throws.
        /// </summary>
        public override object LowerBound
        {
            get
            {
                object val = null;
                Condition condition = m_alarm.Conditions[0];
                if (condition.ConditionItems.Length > 1)
                {
                    foreach (IConditionItem i in condition.ConditionItems)
                    {
                        if (i.PropertyToEvaluate.Equals("EventStartedAt"))
                        {
                            BoundedConditionItem item = (BoundedConditionItem)i;
                            val = item.LowerValue;
                        }
                    }
                }
                else
                {
                    IConditionItem item = condition.ConditionItems[0];
                    BoundedConditionItem bci = (BoundedConditionItem)item;
                    val = bci.LowerValue;
                }
                return val;
            }
            // Uses the getter's choice of item; the item is removed from the condition, changed,
            // and added back.
            set
            {
                Condition condition = m_alarm.Conditions[0];
                if (condition.ConditionItems.Length > 1)
                {
                    foreach (IConditionItem i in condition.ConditionItems)
                    {
                        if (i.PropertyToEvaluate.Equals("EventStartedAt"))
                        {
                            condition.RemoveConditionItem(i);
                            BoundedConditionItem item = (BoundedConditionItem)i;
                            item.LowerValue = value;
                            condition.AddConditionItem(item);
                        }
                    }
                }
                else
                {
                    IConditionItem item = condition.ConditionItems[0];
                    condition.RemoveConditionItem(item);
                    BoundedConditionItem bci = (BoundedConditionItem)item;
                    bci.LowerValue = value;
                    condition.AddConditionItem(bci);
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Same choice of item as LowerBound, but reads and writes the upper value.
        /// </summary>
        public override object UpperBound
        {
            get
            {
                object val = null;
                Condition condition = m_alarm.Conditions[0];
                if (condition.ConditionItems.Length > 1)
                {
                    foreach (IConditionItem i in condition.ConditionItems)
                    {
                        if (i.PropertyToEvaluate.Equals("EventStartedAt"))
                        {
                            BoundedConditionItem item = (BoundedConditionItem)i;
                            val = item.UpperValue;
                        }
                    }
                }
                else
                {
                    IConditionItem item = condition.ConditionItems[0];
                    BoundedConditionItem bci = (BoundedConditionItem)item;
                    val = bci.UpperValue;
                }
                return val;
            }
            set
            {
                Condition condition = m_alarm.Conditions[0];                
                if (condition.ConditionItems.Length > 1)
                {
                    foreach (IConditionItem i in condition.ConditionItems)
                    {
                        if (i.PropertyToEvaluate.Equals("EventStartedAt"))
                        {
                            condition.RemoveConditionItem(i);
                            BoundedConditionItem item = (BoundedConditionItem)i;
                            item.UpperValue = value;
                            condition.AddConditionItem(item);
                        }
                    }
                }
                else
                {
                    IConditionItem item = condition.ConditionItems[0];
                    condition.RemoveConditionItem(item);
                    BoundedConditionItem bci = (BoundedConditionItem)item;
                    bci.UpperValue = value;
                    condition.AddConditionItem(bci);
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Orders items by LowerBound only when this bound is IComparable, the other is non-null,
        /// and both have the same runtime type; otherwise the result stays 0. For example bounds 5
        /// and 5 give 0, an int 5 against a double 5.0 is never compared and gives 0, and any
        /// object that is not a MonitorAlarmItem also gives 0.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int result = 0;
            if (obj is MonitorAlarmItem)
            {
                MonitorAlarmItem alarm = obj as MonitorAlarmItem;
                if (LowerBound is IComparable
                    && alarm.LowerBound != null
                    && LowerBound.GetType() == alarm.LowerBound.GetType())
                {
                    IComparable lowerBound = LowerBound as IComparable;
                    result = lowerBound.CompareTo(alarm.LowerBound);
                }
                // A tie against a ReasonCodeMonitorAlarmItem is turned into -1, so this item sorts
                // before it. For example equal lower bounds of 5 give 0 above and then -1 here.
                if (result == 0 && obj is ReasonCodeMonitorAlarmItem)
                {
                    result = -1;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the sound dialog on the cell's current action, which is null if the cell is empty
        /// or holds another type. On OK the result goes into the cell and into the SoundAction
        /// column's editor. Cancelling leaves the cell unchanged, and unlike the CheckedChanged
        /// path this one does not update m_cachedValues.
        /// </summary>
        private static void checkControlEdit_ButtonPressed(Cell cell)
        {
            SoundAction action = null;
            if (cell.Value != null)
            {
                action = cell.Value as SoundAction;
            }

            using (jaltaRen.WinForms.Monitors.AlarmSoundConfiguration anc = 
                new AlarmSoundConfiguration(action))
            {
                if (anc.ShowDialog() == DialogResult.OK)
                {
                    cell.Value = anc.SoundAction;
                    m_bIsSettingEditorValue = true;
                    // The column is looked up by name, so the grid must have a SoundAction column
                    // with a cell editor.
                    cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
            }
        }

        /// <summary>
        /// Ticking opens the sound dialog, prefilled from the cell or else from m_cachedValues;
        /// unticking stores the current action in the cache and empties the cell. The result equals
        /// newValue except when the dialog is cancelled, which returns false. A tick while
        /// m_bIsSettingEditorValue is raised, or with a null cell, returns true and does nothing
        /// else.
        /// </summary>
        private static bool checkControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            bool cancelled = newValue;

            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                SoundAction action = null;
                if (cell.Value != null)
                {
                    action = cell.Value as SoundAction;
                }
                else if (m_cachedValues.ContainsKey(cell))
                {
                    action = m_cachedValues[cell] as SoundAction;
                }

                AlarmSoundConfiguration anc = 
                    new AlarmSoundConfiguration(action);

                if (DialogResult.OK == anc.ShowDialog())
                {
                    cell.Value = anc.SoundAction;
                    // Cached as well as stored in the cell, so a later untick and re-tick reopens
                    // this same action.
                    m_cachedValues[cell] = anc.SoundAction;
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
                else
                {
                    cancelled = false;
                }
                anc.Dispose();
            }
            else if (!newValue)
            {
                // Only a non-null value is cached, so unticking an already empty cell keeps any
                // earlier entry for that cell.
                if (cell.Value != null)
                {
                    m_cachedValues[cell] = cell.Value;
                }
                cell.Value = null;
            }

            return (cancelled);
        }

        /// <summary>
        /// Opens the notification dialog for the cell's current action. The dialog needs the
        /// variable type and value mappings from the alarm configuration form and the top window as
        /// its owner, so both are found first.
        /// </summary>
        private static void notificationCheckControlEdit_ButtonPressed(Cell cell)
        {
            NotificationAction action = null;
            if (cell.Value != null)
            {
                action = cell.Value as NotificationAction;
            }
            
            // Climbs from the grid control through Parent links, and through Owner for a form with
            // no parent, until neither exists. root ends as the top-most control, and
            // rootAlarmForm as the first Form met on the way up, counting the grid control itself.
            Control root = cell.GridControl;
            Control parent = null; 
            Form rootAlarmForm = null;
            
            if (root.Parent != null)
            {
                parent = root.Parent;
            }
            else if (root is Form && (root as Form).Owner != null)
            {
                parent = (root as Form).Owner;
            }
            if (root is Form)
            {
                rootAlarmForm = root as Form;
            }
            
            while (parent != null)
            {     
                root = parent;
                parent = null;
                if (root.Parent != null)
                {
                    parent = root.Parent;
                }
                else if (root is Form && (root as Form).Owner != null)
                {
                    parent = (root as Form).Owner;
                }
                if (root is Form && rootAlarmForm == null){
                    rootAlarmForm = root as Form;
                }
            }

            // The first form found must be an AlarmConfiguration and the top control a Form, or
            // these casts throw; the row also needs a DeviceID cell holding a Guid.
            jaltaRen.Alarms.Client.AlarmConfiguration alarmConfig = (jaltaRen.Alarms.Client.AlarmConfiguration)rootAlarmForm;
            AlarmNotificationConfiguration anc = 
                new AlarmNotificationConfiguration(
                    (Form)root, 
                    action, 
                    alarmConfig.VariableType, 
                    (Guid)cell.ParentRow.Cells["DeviceID"].Value,
                    alarmConfig.ValueMappings);
            
            // As in the sound handler, OK writes the action to the cell and to the
            // NotificationAction editor, and cancelling changes nothing.
            if (anc.ShowDialog() == DialogResult.OK)
            {
                cell.Value = anc.NotificationAction;
                m_bIsSettingEditorValue = true;
                cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
                m_bIsSettingEditorValue = false;
            }
        }

        /// <summary>
        /// Same tick, untick and cache rules as the sound handler, with the window search of the
        /// notification button handler to find the configuration form and the owner window.
        /// </summary>
        private static bool notificationCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            bool cancelled = newValue;

            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                NotificationAction action = null;
                if (cell.Value != null)
                {
                    action = cell.Value as NotificationAction;
                }
                else if (m_cachedValues.ContainsKey(cell))
                {
                    action = m_cachedValues[cell] as NotificationAction;
                }

                Control root = cell.GridControl;
                Control parent = null;
                Form rootAlarmForm = null;

                if (root.Parent != null)
                {
                    parent = root.Parent;
                }
                else if (root is Form && (root as Form).Owner != null)
                {
                    parent = (root as Form).Owner;
                }
                if (root is Form)
                {
                    rootAlarmForm = root as Form;
                }

                while (parent != null)
                {
                    root = parent;
                    parent = null;
                    if (root.Parent != null)
                    {
                        parent = root.Parent;
                    }
                    else if (root is Form && (root as Form).Owner != null)
                    {
                        parent = (root as Form).Owner;
                    }
                    if (root is Form && rootAlarmForm == null)
                    {
                        rootAlarmForm = root as Form;
                    }
                }

                jaltaRen.Alarms.Client.AlarmConfiguration alarmConfig = (jaltaRen.Alarms.Client.AlarmConfiguration)rootAlarmForm;
                AlarmNotificationConfiguration anc =
                    new AlarmNotificationConfiguration(
                        (Form)root,
                        action,
                        alarmConfig.VariableType,
                        (Guid)cell.ParentRow.Cells["DeviceID"].Value,
                        alarmConfig.ValueMappings);

                if (DialogResult.OK == anc.ShowDialog())
                {
                    cell.Value = anc.NotificationAction;
                    m_cachedValues[cell] = anc.NotificationAction;
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
                else
                {
                    // A cancelled dialog returns false and leaves the cell and the cache as they
                    // were.
                    cancelled = false;
                }
            }
            else if (!newValue) 
            {
                if (cell.Value != null)
                {
                    m_cachedValues[cell] = cell.Value;
                }
                cell.Value = null;
            }

            return (cancelled);
        }

        /// <summary>
        /// Bring-to-front has no settings, so ticking creates the action at once, aimed at the
        /// top-level window and the current monitor. Unticking clears the cell.
        /// CurrentMonitor should be set before rows are edited.
        /// </summary>
        private static bool bringToFrontCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            // Same return rule as the other handlers, but with no dialog to cancel, a handled tick
            // always returns true.
            bool cancelled = newValue;

            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                // Only the top-most window is needed here, so this walk does not track the first
                // Form.
                Control root = cell.GridControl;
                Control parent = null;

                if (root.Parent != null)
                {
                    parent = root.Parent;
                }
                else if (root is Form && (root as Form).Owner != null)
                {
                    parent = (root as Form).Owner;
                }

                while (parent != null)
                {
                    root = parent;
                    parent = null;
                    if (root.Parent != null)
                    {
                        parent = root.Parent;
                    }
                    else if (root is Form && (root as Form).Owner != null)
                    {
                        parent = (root as Form).Owner;
                    }
                }

                // A new action is built on every tick, so the top control must be a Form and the
                // row's DeviceID cell must hold a Guid.
                cell.Value = new BringToFrontAction((Form)root, m_monitor, (Guid)cell.ParentRow.Cells["DeviceID"].Value);

                // Raised around SetControlValue as in the other handlers, so a CheckedChanged that
                // this call triggers does not build a second action.
                m_bIsSettingEditorValue = true;
                cell.ParentGrid.Columns["BringToFrontAction"].CellEditor.SetControlValue(cell.Value, null);
                m_bIsSettingEditorValue = false;
            }
            else if (!newValue)
            {
                // Nothing is cached here, since the next tick builds a new action anyway.
                cell.Value = null;
            }

            return (cancelled);
        }
        
        /// <summary>
        /// Opens the email dialog on the cell's action and the row's DeviceID. OK writes the result
        /// to the cell and to the EmailAction editor; cancelling leaves both unchanged and does not
        /// touch the cache.
        /// </summary>
        private static void emailControlEdit_ButtonPressed(Cell cell)
        {
            EmailAction action = null;
            if (cell.Value != null)
            {
                action = cell.Value as EmailAction;
            }

            using (AlarmEmailConfiguration aec = new AlarmEmailConfiguration(action,
                (Guid)cell.ParentRow.Cells["DeviceID"].Value))
            {
                if (aec.ShowDialog() == DialogResult.OK)
                {
                    cell.Value = aec.EmailAction;
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["EmailAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
            }
        }

        /// <summary>
        /// Same tick, untick and cache rules as the sound handler, with the row's DeviceID also
        /// passed to the email dialog.
        /// </summary>
        private static bool emailControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            bool cancelled = newValue;

            if (newValue && !m_bIsSettingEditorValue && cell != null)
            {
                EmailAction action = null;
                if (cell.Value != null)
                {
                    action = cell.Value as EmailAction;
                }
                else if (m_cachedValues.ContainsKey(cell))
                {
                    action = m_cachedValues[cell] as EmailAction;
                }

                // The row's DeviceID cell must hold a Guid, or the unboxing cast throws before the
                // dialog opens.
                AlarmEmailConfiguration aec = new AlarmEmailConfiguration(action,
                (Guid)cell.ParentRow.Cells["DeviceID"].Value);

                if (DialogResult.OK == aec.ShowDialog())
                {
                    cell.Value = aec.EmailAction;
                    m_cachedValues[cell] = aec.EmailAction;
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["EmailAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
                else
                {
                    cancelled = false;
                }
                aec.Dispose();
            }
            else if (!newValue)
            {
                 if (cell.Value != null)
                {
                    m_cachedValues[cell] = cell.Value;
                }
                cell.Value = null;
            }
            
            return (cancelled);
        }

        /// <summary>
        /// Requires obj to be a MonitorAlarmItem, then ANDs the base comparison, both colours and
        /// the sound and notification actions; the bring-to-front and email actions take no part. A
        /// null action on this side matches only a null on the other side.
        /// </summary>
        public override bool Equals(object obj, bool useDeviceID)
        {
            bool areEqual = obj is MonitorAlarmItem;
            if (obj is MonitorAlarmItem)
            {
                MonitorAlarmItem alarmItem = (MonitorAlarmItem)obj;

                areEqual = base.Equals(obj, useDeviceID);
                // The colour properties are boxed ints or DBNull, so Equals compares ARGB values,
                // and DBNull matches only DBNull.
                areEqual = areEqual && ForegroundColor.Equals(alarmItem.ForegroundColor);
                areEqual = areEqual && Backgroundcolor.Equals(alarmItem.Backgroundcolor);

                if (this.SoundAction != null)
                {
                    areEqual = areEqual && this.SoundAction.Equals(alarmItem.SoundAction);
                }
                else
                {
                    areEqual = areEqual && alarmItem.SoundAction == null;
                }
                if (this.NotificationAction != null)
                {
                    areEqual = areEqual && this.NotificationAction.Equals(alarmItem.NotificationAction);
                }
                else
                {
                    areEqual = areEqual && alarmItem.NotificationAction == null;
                }
            }
            return areEqual;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Builds a new item from Alarm.Clone with the same device ID, so edits to the clone's
        /// properties go to the cloned alarm.
        /// </summary>
        public override object Clone()
        {
            return new MonitorAlarmItem(DeviceID, m_alarm.Clone() as Alarm);
        }

        /// <summary>
        /// Builds display text from the first entry only. An empty list, or a state with no case
        /// below, gives an empty string, and later entries are ignored.
        /// </summary>
        private static string getStringFromStateList(ArrayList stateList)
        {
            string returnstring = string.Empty;
            if (stateList.Count == 0)
                return returnstring;
            switch ((VEFState)stateList[0])
            {
                case VEFState.ACD:
                    returnstring = "ACD";
                    break;
                case VEFState.ACDHold:
                    returnstring = "ACD Hold";
                    break;
                case VEFState.Idle:
                    returnstring = "Idle";
                    break;
                case VEFState.LoggedInNotPresent:
                    returnstring = "Logged In Not Present";
                    break;
                case VEFState.NonACD:
                    returnstring = "Non ACD";
                    break;
                case VEFState.NonACDHold:
                    returnstring = "Non ACD Hold";
                    break;
                case VEFState.Outbound:
                    returnstring = "Outbound";
                    break;
                case VEFState.OutboundHold:
                    returnstring = "Outbound Hold";
                    break;
                case VEFState.Ringing:
                    returnstring = "Ringing";
                    break;
                case VEFState.MakeBusy:
                    returnstring = "Make Busy";
                    break;
                case VEFState.SystemMakeBusy:
                    returnstring = "System Make Busy";
                    break;
                case VEFState.WorkTimer:
                    returnstring = "Work Timer";
                    break;
                case VEFState.DND:
                    returnstring = "DND";
                    break;
                case VEFState.Unknown:
                    returnstring = "Unknown";
                    break;
                case VEFState.LoggedOff:
                    returnstring = "Logged Off";
                    break;

            }
            return returnstring;
        }
        /// <summary>
        /// Inverse of getStringFromStateList for the same fifteen names, storing each state as an
        /// sbyte. Matching is exact and case-sensitive, and unknown text gives an empty list.
        /// </summary>
        private static ArrayList getStateListFromString(string input)
        {
            ArrayList returnstring = new ArrayList();
            switch (input)
            {
                case "ACD":
                    returnstring.Add((sbyte)VEFState.ACD);
                    break;
                case "ACD Hold":
                    returnstring.Add((sbyte)VEFState.ACDHold);
                    break;
                case "Idle":
                    returnstring.Add((sbyte)VEFState.Idle);
                    break;
                case "Logged In Not Present":
                    returnstring.Add((sbyte)VEFState.LoggedInNotPresent);
                    break;
                case "Non ACD":
                    returnstring.Add((sbyte)VEFState.NonACD);
                    break;
                case "Non ACD Hold":
                    returnstring.Add((sbyte)VEFState.NonACDHold);
                    break;
                case "Outbound":
                    returnstring.Add((sbyte)VEFState.Outbound);
                    break;
                case "Outbound Hold":
                    returnstring.Add((sbyte)VEFState.OutboundHold);
                    break;
                case "Ringing":
                    returnstring.Add((sbyte)VEFState.Ringing);
                    break;
                case "Make Busy":
                    returnstring.Add((sbyte)VEFState.MakeBusy);
                    break;
                case "System Make Busy":
                    returnstring.Add((sbyte)VEFState.SystemMakeBusy);
                    break;
                case "Work Timer":
                    returnstring.Add((sbyte)VEFState.WorkTimer);
                    break;
                case "DND":
                    returnstring.Add((sbyte)VEFState.DND);
                    break;
                case "Unknown":
                    returnstring.Add((sbyte)VEFState.Unknown);
                    break;
                case "Logged Off":
                    returnstring.Add((sbyte)VEFState.LoggedOff);
                    break;
            }
            return returnstring;
        }
    }
}
