/*
 * Presents one threshold alarm as an editable grid row for a chart monitor. The first item of the
 * alarm's first condition supplies the watched property and the lower and upper bounds. The
 * alarm's action list supplies the row colours and the optional sound, notification,
 * bring-to-front and e-mail actions. Every property setter changes the alarm or one of its actions
 * in place and then calls OnItemChanged. The check-box editors are static and created once, so all
 * rows share them, and their event handlers work only from the grid cell they are given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.Monitoring.Client;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class ChartAlarmItem : ThresholdAlarmItem
    {
        /// <summary>
        /// These editors are static, so the whole class has one instance of each, not one per item;
        /// anything a handler needs must come from the Cell argument.
        /// </summary>
        protected static ButtonCheckControl m_soundCheckControlEdit;
        protected static ButtonCheckControl m_notificationCheckControlEdit;
        protected static CheckControl m_bringToFrontCheckControlEdit;
        /// <summary>
        /// Raised only around the bring-to-front handler's own write into the column editor, so a
        /// CheckedChanged raised by that write is ignored instead of building yet another action.
        /// </summary>
        protected static bool m_bIsSettingEditorValue;

        /// <summary>
        /// Exposes the shared editors created in the static constructor; callers get the same
        /// instance every time.
        /// </summary>
        public static ButtonCheckControl SoundButtonCheckControl
        {
            get
            {
                return m_soundCheckControlEdit;
            }
        }

        public static ButtonCheckControl NotificationButtonCheckControl
        {
            get
            {
                return m_notificationCheckControlEdit;
            }
        }

        public static CheckControl BringToFrontCheckControl
        {
            get
            {
                return m_bringToFrontCheckControlEdit;
            }
        }
        /// <summary>
        /// Runs once before the class is first used, so each editor is created and wired to its
        /// static handler exactly once, however many items are built.
        /// </summary>
        static ChartAlarmItem()
        {
            m_soundCheckControlEdit = new ButtonCheckControl();
            m_soundCheckControlEdit.ButtonPressed += new ButtonPressedHandler(checkControlEdit_ButtonPressed);
            m_soundCheckControlEdit.CheckedChanged += new CheckedChangedHandler(checkControlEdit_CheckedChanged);
            m_notificationCheckControlEdit = new ButtonCheckControl();
            m_notificationCheckControlEdit.ButtonPressed += new ButtonPressedHandler(notificationCheckControlEdit_ButtonPressed);
            m_notificationCheckControlEdit.CheckedChanged += new CheckedChangedHandler(notificationCheckControlEdit_CheckedChanged);
            m_bringToFrontCheckControlEdit = new CheckControl();
            m_bringToFrontCheckControlEdit.CheckedChanged += new CheckedChangedHandler(bringToFrontCheckControlEdit_CheckedChanged);
        }

        /// <summary>
        /// m_deviceID is a base-class field assigned after base(alarm) has run; Clone passes
        /// DeviceID back in so copies keep the same device.
        /// </summary>
        public ChartAlarmItem(Guid deviceID, Alarm alarm): base(alarm)
        {            
            m_deviceID = deviceID;         
        }

        /// <summary>
        /// Reads m_alarm.Conditions[0].ConditionItems[0]; an alarm with no condition or no item
        /// makes the indexer throw.
        /// </summary>
        public override string PerformanceVariableName
        {
            get
            {                
                Condition condition = m_alarm.Conditions[0];
                IConditionItem item = condition.ConditionItems[0];
                return item.PropertyToEvaluate;
            }
            set
            {
                Condition condition = m_alarm.Conditions[0];
                IConditionItem item = condition.ConditionItems[0];
                // The item is taken out of the condition before its property changes and the same
                // object is added back afterwards, so AddConditionItem receives it with the new
                // value.
                condition.RemoveConditionItem(item);
                item.PropertyToEvaluate = value;
                condition.AddConditionItem(item);               
                // Any XceedCellColourAction has its FieldName set to the new property name, so a
                // colour action follows the property the condition now watches.
                foreach(  IAction action in m_alarm.Actions)
                {
                    if (action is  XceedCellColourAction)
                    {
                            XceedCellColourAction colorAction = action as XceedCellColourAction;
                            colorAction.FieldName = value;
                    }
                }
                OnItemChanged();
            }
        }
    
        /// <summary>
        /// Expects the first condition item to be a BoundedConditionItem. The bound is kept as
        /// object with whatever runtime type was assigned, and CompareTo depends on that type.
        /// </summary>
        public override Object LowerBound
        {
            get
            {
                Condition condition = m_alarm.Conditions[0];
                IConditionItem item = condition.ConditionItems[0];
                BoundedConditionItem specificItem = item as BoundedConditionItem;
                return specificItem.LowerValue;
            }
            set
            {
                Condition condition = m_alarm.Conditions[0];
                IConditionItem item = condition.ConditionItems[0];
                condition.RemoveConditionItem(item);
                // Same remove, change, re-add order as PerformanceVariableName, but only
                // LowerValue is changed and no actions are touched.
                BoundedConditionItem specificItem = item as BoundedConditionItem;
                specificItem.LowerValue = value;
                condition.AddConditionItem(specificItem);
                OnItemChanged();
            }
        }

        public override Object UpperBound
        {
            get
            {
                Condition condition = m_alarm.Conditions[0];
                IConditionItem item = condition.ConditionItems[0];
                BoundedConditionItem specificItem = item as BoundedConditionItem;
                return specificItem.UpperValue;         
            }
            set
            {
               // Mirror of the LowerBound setter for UpperValue.
               Condition condition = m_alarm.Conditions[0];
               IConditionItem item = condition.ConditionItems[0];
               condition.RemoveConditionItem(item);
               BoundedConditionItem specificItem = item as BoundedConditionItem;
               specificItem.UpperValue = value;
               condition.AddConditionItem(specificItem);
               OnItemChanged();
            }
        }

         /// <summary>
         /// Uses the first IColourAction in the action list. Color.Empty is returned as
         /// DBNull.Value and any other colour as its ARGB int; for example, opaque red gives
         /// -65536.
         /// </summary>
         public virtual Object ForegroundColor
        {
            get
            {
                IColourAction colourAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is IColourAction)
                    {
                        colourAction = action as IColourAction;
                        break;
                    }
                }
                Object value = null;
                if (colourAction.ForeColor == Color.Empty)
                {
                    value = System.DBNull.Value;
                }
                else
                {
                    value = colourAction.ForeColor.ToArgb();
                }
                
                return value;
            }
            set
            {
                IColourAction colourAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is IColourAction)
                    {
                        colourAction = action as IColourAction;
                        break;
                    }
                }
                // value.Equals is called directly, so value must be non-null. DBNull.Value maps
                // back to Color.Empty, and anything else goes through Convert.ToInt32, so an
                // in-range long or numeric string is also accepted.
                if (value.Equals(System.DBNull.Value))
                {
                    colourAction.ForeColor = Color.Empty;
                }
                else
                {
                    colourAction.ForeColor = Color.FromArgb(Convert.ToInt32(value));
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Same first-IColourAction lookup and DBNull/ARGB mapping as ForegroundColor, applied to
        /// BackColor.
        /// </summary>
        public virtual Object Backgroundcolor
        {
            get
            {
                IColourAction colourAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is IColourAction)
                    {
                        colourAction = action as IColourAction;
                        break;
                    }
                }
                Object value = null;
                 if (colourAction.BackColor == Color.Empty)
                 {
                   value = System.DBNull.Value;
                 }
                else
                 {
                     value = colourAction.BackColor.ToArgb();
                 }
                return value;
            }
            set
            {
                IColourAction colourAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is IColourAction)
                    {
                        colourAction = action as IColourAction;
                        break;
                    }
                }
                if (value.Equals(System.DBNull.Value))
			    {
			    colourAction.BackColor=Color.Empty;
			    }
			    else
			    {
			    // Unlike the foreground setter, this unboxes with a cast instead of converting, so
			    // value has to be a boxed Int32; a long or a string throws InvalidCastException.
			    colourAction.BackColor=Color.FromArgb((System.Int32)value);
			    }
                OnItemChanged();
            }
        }

         /// <summary>
         /// Returns the first SoundAction in the alarm's actions, or null when there is none; the
         /// result is typed object so the grid can bind it.
         /// </summary>
         public virtual Object SoundAction
        {
            get
            {
                SoundAction soundAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is SoundAction)
                    {
                        soundAction = action as SoundAction;
                        break;
                    }
                }
                return soundAction;
            }
            set
            {
                SoundAction soundAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is SoundAction)
                    {
                        soundAction = action as SoundAction;
                        break;
                    }
                }
                // Replaces rather than appends: the first existing SoundAction (null if absent) is
                // removed, and value is added only if it is a SoundAction. Assigning null or an
                // object of another type therefore just removes the sound.
                m_alarm.RemoveAction(soundAction);
                soundAction = value as SoundAction;
                if (soundAction != null)
                {
                    m_alarm.AddAction(soundAction);
                }
                OnItemChanged();
            }
        }

         /// <summary>
         /// Same find, remove, add-if-typed pattern as SoundAction, applied to NotificationAction.
         /// </summary>
         public virtual Object NotificationAction
        {
            get
            {
                NotificationAction notificationAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is NotificationAction)
                    {
                        notificationAction = action as NotificationAction;
                        break;
                    }
                }
                return notificationAction;
            }
            set
            {
                NotificationAction notificationAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is NotificationAction)
                    {
                        notificationAction = action as NotificationAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(notificationAction);
                notificationAction = value as NotificationAction;
                if (notificationAction != null)
                {
                    m_alarm.AddAction(notificationAction);
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Same find, remove, add-if-typed pattern as SoundAction, applied to BringToFrontAction;
        /// the editor handler below builds these values.
        /// </summary>
        public virtual Object BringToFrontAction
        {
            get
            {
                BringToFrontAction bringToFrontAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is BringToFrontAction)
                    {
                        bringToFrontAction = action as BringToFrontAction;
                        break;
                    }
                }
                return bringToFrontAction;
            }
            set
            {
                BringToFrontAction bringToFrontAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is BringToFrontAction)
                    {
                        bringToFrontAction = action as BringToFrontAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(bringToFrontAction);
                bringToFrontAction = value as BringToFrontAction;
                if (bringToFrontAction != null)
                {
                    m_alarm.AddAction(bringToFrontAction);
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Same find, remove, add-if-typed pattern as SoundAction, applied to EmailAction.
        /// </summary>
        public virtual Object EmailAction
        {
            get
            {
                EmailAction emailAction = null;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is EmailAction)
                    {
                        emailAction = action as EmailAction;
                        break;
                    }
                }
                return emailAction;
            }
            set
            {
                EmailAction emailAction = null ;
                foreach (IAction action in m_alarm.Actions)
                {
                    if (action is EmailAction)
                    {
                        emailAction = action as EmailAction;
                        break;
                    }
                }
                m_alarm.RemoveAction(emailAction);
                emailAction = value as EmailAction;
                if (emailAction != null)
                {
                    m_alarm.AddAction(emailAction);
                }
                OnItemChanged();
            }
        }

        private static void checkControlEdit_ButtonPressed(Xceed.Grid.Cell cell)
        {
            
            SoundAction soundAction = null;
            if (cell.Value != null)
            {
                soundAction = cell.Value as SoundAction;
            }
        }

        private static bool checkControlEdit_CheckedChanged(Xceed.Grid.Cell cell, bool newValue)
        {
            bool retVal = newValue;
            if (newValue == true)
            {
                if (!m_bIsSettingEditorValue && cell !=null)
                {

                    SoundAction soundAction = null;
                    if (cell.Value != null)
                    {
                        soundAction = cell.Value as SoundAction;
                    } 
                }
            }
            
            return retVal;
        }

        private static void notificationCheckControlEdit_ButtonPressed(Xceed.Grid.Cell cell)
        {
            NotificationAction notificationAction = null;
            if (cell.Value != null)
            {
                notificationAction = cell.Value as NotificationAction;
            }
            Control currentControl = cell.GridControl;
            Control currentParentControl = null;
            Form topLevelForm = null;
            if (currentControl.Parent != null)
            {
                currentParentControl = currentControl.Parent;
            }
            else if (currentControl is Form && (currentControl as Form).Owner != null)
            {
                currentParentControl = (currentControl as Form).Owner;
            }

            if (currentControl is Form && topLevelForm == null)
            {
                topLevelForm = currentControl as Form;
            }

            while (currentParentControl != null)
            {
                currentControl = currentParentControl;
                currentParentControl = null;
                if (currentControl.Parent != null)
                {
                    currentParentControl = currentControl.Parent;
                }
                else if (currentControl is Form && (currentControl as Form).Owner != null)
                {
                    currentParentControl = (currentControl as Form).Owner;
                }

                if (currentControl is Form && topLevelForm == null)
                {
                    topLevelForm = currentControl as Form;
                }
            }

            AlarmConfiguration alarmconfig = topLevelForm as AlarmConfiguration;
        }

        private static bool notificationCheckControlEdit_CheckedChanged(Xceed.Grid.Cell cell, bool newValue)
        {
            bool retVal = newValue;
            if (newValue == true)
            {
                if (!m_bIsSettingEditorValue && cell != null)
                {

                    NotificationAction notificationAction = null;
                    if (cell.Value != null)
                    {
                        notificationAction = cell.Value as NotificationAction;
                    } 

                    Control currentControl = cell.GridControl;
                    Control currentParentControl = null;
                    Form topLevelForm = null;
                    if (currentControl.Parent != null)
                    {
                        currentParentControl = currentControl.Parent;
                    }
                    else if (currentControl is Form && (currentControl as Form).Owner != null)
                    {
                        currentParentControl = (currentControl as Form).Owner;
                    }

                    if (currentControl is Form && topLevelForm == null)
                    {
                        topLevelForm = currentControl as Form;
                    }

                    while (currentParentControl != null)
                    {
                        currentControl = currentParentControl;
                        currentParentControl = null;
                        if (currentControl.Parent != null)
                        {
                            currentParentControl = currentControl.Parent;
                        }
                        else if (currentControl is Form && (currentControl as Form).Owner != null)
                        {
                            currentParentControl = (currentControl as Form).Owner;
                        }

                        if (currentControl is Form && topLevelForm == null)
                        {
                            topLevelForm = currentControl as Form;
                        }
                    }

                    AlarmConfiguration alarmconfig = topLevelForm as AlarmConfiguration;
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// Returns newValue unchanged in every case. Work happens only when the box becomes
        /// checked, the change is not this class's own write-back, and a cell is given; unchecking
        /// leaves the cell value alone.
        /// </summary>
        private static bool bringToFrontCheckControlEdit_CheckedChanged(Xceed.Grid.Cell cell, bool newValue)
        {
            bool retVal = newValue;
            if (newValue == true)
            {
                if (!m_bIsSettingEditorValue && cell != null)
                {
                    
                    BringToFrontAction bringToFrontAction = null;
                    if (cell.Value != null)
                    {
                        bringToFrontAction = cell.Value as BringToFrontAction;
                    } 
                    //find the ParentMonitorBase
                    //use it with the value in the cell to create a BringToFrontAction here
                    Control currentControl = cell.GridControl;
                    Control currentParentControl = null;
                    MonitorBase thisMonitorBase = null;
                    if (currentControl.Parent != null)
                    {
                        currentParentControl = currentControl.Parent;
                    }
                    else if (currentControl is Form && (currentControl as Form).Owner != null)
                    {
                        currentParentControl = (currentControl as Form).Owner;
                    }

                    // Climbs from the grid's parent through Parent links, or through Owner when a
                    // Form has no Parent, until neither exists. currentControl ends on the topmost
                    // control reached, and thisMonitorBase on the last MonitorBase met, which is
                    // the outermost one; the grid control itself is never tested.
                    while (currentParentControl != null)
                    {
                        currentControl = currentParentControl;
                        currentParentControl = null;
                        if (currentControl is MonitorBase)
                        {
                            thisMonitorBase =  currentControl as MonitorBase;
                        }
                        if (currentControl.Parent != null)
                        {
                            currentParentControl = currentControl.Parent;
                        }
                        else if (currentControl is Form && (currentControl as Form).Owner != null)
                        {
                            currentParentControl = (currentControl as Form).Owner;
                        }
                    }
                    // The topmost control is cast to Form and the row's DeviceID cell is unboxed
                    // as int, so both casts throw if those assumptions fail. The new action
                    // replaces whatever the cell held.
                    cell.Value = new BringToFrontAction((Form)currentControl, thisMonitorBase, (int)cell.ParentRow.Cells["DeviceID"].Value);                    
                    // The flag is raised only for the SetControlValue call, which pushes the new
                    // cell value into the shared column editor, and is cleared right after.
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["BringToFrontAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
            }
            
            return retVal;
        }

        public override Boolean Equals(Object obj, Boolean useDeviceID)
        {
            // This initial value only matters for non-ThresholdAlarmItem objects, which give
            // false. Inside the branch, retval is recomputed, so a ThresholdAlarmItem that is not
            // a ChartAlarmItem also gives false, and short-circuiting stops alarmItem from being
            // dereferenced.
            Boolean retval = (obj is ThresholdAlarmItem);
            
            if (obj is ThresholdAlarmItem)
            {              
                ChartAlarmItem alarmItem = obj as ChartAlarmItem;

                retval = alarmItem != null && base.Equals(obj, useDeviceID);

               
                // Colours compare as DBNull or boxed ARGB ints through Equals, so two items match
                // when their ARGB values are equal.
                retval = retval && ForegroundColor.Equals(alarmItem.ForegroundColor);
                retval = retval && Backgroundcolor.Equals(alarmItem.Backgroundcolor);
                // Null actions match only null. The bring-to-front and e-mail actions are not part
                // of the comparison.
                if (this.SoundAction != null)
                {
                    retval = retval && this.SoundAction.Equals(alarmItem.SoundAction);
                }
                else
                {
                    retval = retval && (alarmItem.SoundAction == null);
                }
                if (  this.NotificationAction != null)
                {
                    retval = retval && this.NotificationAction.Equals(alarmItem.NotificationAction);
                }
                else
                {
                    retval = retval && (alarmItem.NotificationAction == null);
                }
            }
            
            return retval;           
        }

        /// <summary>
        /// Delegates to the base hash, so the colours and actions compared in Equals don't change
        /// the hash value.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Orders by LowerBound only when both bounds are non-null, of the same runtime type and
        /// IComparable; anything else yields 0. Example: int 10 against int 20 gives a negative
        /// result, but double 10.0 against int 20 gives 0 because the types differ.
        /// </summary>
        public override Int32 CompareTo(Object obj)
        {
            int retval = 0;
            if (obj is ChartAlarmItem)
            {
                ChartAlarmItem alarmItem = obj as ChartAlarmItem;
                if (this.LowerBound is IComparable && alarmItem.LowerBound != null && this.LowerBound.GetType().Equals(alarmItem.LowerBound.GetType()))
                {
                   IComparable val = this.LowerBound as IComparable;
                   retval = val.CompareTo(alarmItem.LowerBound);                           
                }
            }
            
            return retval;      
            
        }

        public override Object Clone()
        {
            // Builds a new item around m_alarm.Clone() with the same DeviceID, so setters on the
            // copy act on the cloned alarm, not on this one.
            return new ChartAlarmItem(DeviceID, m_alarm.Clone() as Alarm);
        } 

    }
}
