/*
 * Wraps one alarm as a grid row item and exposes its colour, sound, email, notification and
 * bring-to-front actions as object-typed properties, so grid cells can read and write them. Each
 * action setter removes the alarm's existing action of that kind, adds the new one if any, then
 * calls OnItemChanged. Editor and viewer controls are static and shared by every instance. The
 * static constructor hooks handlers to the sound, notification and bring-to-front editors; those
 * handlers open dialogs, write the result into the cell, and push it back to the column editor
 * with m_bIsSettingEditorValue raised. CurrentMonitor must be set before a bring-to-front box is
 * checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
    public class ConditionLessAlarmItem : PerformanceVariableAlarmItem
    {
        #region Statics

        /// <summary>
        /// One editor and one viewer control per column kind, held in statics and shared by every
        /// row and grid; only the editors get handlers, attached in the static constructor.
        /// </summary>
        protected static CheckColourControl m_checkColourEdit = new CheckColourControl();
        protected static CheckColourControl m_checkColourViewer = new CheckColourControl();
        protected static ButtonCheckControl m_soundCheckControlEdit = new ButtonCheckControl();
        protected static ButtonCheckControl m_soundCheckControlViewer = new ButtonCheckControl();
        protected static ButtonCheckControl m_notificationCheckControlEdit = new ButtonCheckControl();
        protected static ButtonCheckControl m_notificationCheckControlViewer = new ButtonCheckControl();
		protected static CheckControl m_bringToFrontCheckControlEdit = new CheckControl();
		protected static CheckControl m_bringToFrontCheckControlViewer = new CheckControl();
        /// <summary>
        /// Set to true only around the SetControlValue calls that push a dialog result into a
        /// column editor; while it is true the CheckedChanged handlers return newValue without
        /// opening a dialog or creating an action.
        /// </summary>
        protected static bool m_bIsSettingEditorValue = false;
        /// <summary>
        /// Monitor handed to each BringToFrontAction created when a bring-to-front box is checked;
        /// it is null until CurrentMonitor is assigned.
        /// </summary>
        protected static MonitorBase m_monitor;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the colour editor that may be inserted into another control
        /// </summary>
        public static CheckColourControl ColourEditor
        {
            get { return m_checkColourEdit; }
        }

        /// <summary>
        /// Gets the colour viewer that may be inserted into another control
        /// </summary>
        public static CheckColourControl ColourViewer
        {
            get { return m_checkColourViewer; }
        }

        /// <summary>
        /// Gets the sound editor that may be inserted into another control
        /// </summary>
        public static ButtonCheckControl SoundEditor
        {
            get { return m_soundCheckControlEdit; }
        }

        /// <summary>
        /// Gets the sound viewer that may be inserted into another control
        /// </summary>
        public static ButtonCheckControl SoundViewer
        {
            get { return m_soundCheckControlViewer; }
        }

        /// <summary>
        /// Gets the notification editor that may be inserted into another control
        /// </summary>
        public static ButtonCheckControl NotificationEditor
        {
            get { return m_notificationCheckControlEdit; }
        }

        /// <summary>
        /// Gets the notification viewer that may be inserted into another control
        /// </summary>
        public static ButtonCheckControl NotificationViewer
        {
            get { return m_notificationCheckControlViewer; }
        }

        /// <summary>
        /// Gets the bring to front editor that may be inserted into another control
        /// </summary>
        public static CheckControl BringToFrontEditor
		{
			get{return m_bringToFrontCheckControlEdit;}
		}

		/// <summary>
		/// Gets the bring to front viewer that may be inserted into another control
		/// </summary>
		public static CheckControl BringToFrontViewer
		{
			get{return m_bringToFrontCheckControlViewer;}
		}

		/// <summary>
		/// Gets/Sets the current monitor
		/// </summary>
		public static MonitorBase CurrentMonitor
		{
			get{return m_monitor;}
			set{m_monitor = value;}
		}

		/// <summary>
		/// Reads the first IColourAction in the alarm's action list. Color.Empty becomes DBNull so
		/// the cell shows no value; any other colour becomes its ARGB int, e.g. Color.Red gives
		/// 0xFFFF0000, which is -65536.
		/// </summary>
		public virtual object ForegroundColor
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
                object foreColor = null;
                if (colourAction.ForeColor == Color.Empty)
                {
                    foreColor = System.DBNull.Value;
                }
                else
                {
                    foreColor = colourAction.ForeColor.ToArgb();
                }
                return foreColor;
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

			    // DBNull clears the colour back to Color.Empty; anything else goes through
			    // Convert.ToInt32, so any numeric type that holds the ARGB value is accepted.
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
        /// Same lookup and DBNull/ARGB mapping as ForegroundColor, applied to the back colour of
        /// the first IColourAction.
        /// </summary>
        public virtual object Backgroundcolor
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

			    object backColor = null;
                if (colourAction.BackColor == Color.Empty)
                {
                    backColor = System.DBNull.Value;
                }
                else
                {
                    backColor = colourAction.BackColor.ToArgb();
                }

			    return backColor;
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
			        colourAction.BackColor = Color.Empty;
			    }
			    else
			    {
                    // Unlike the foreground setter this unboxes with (int), so a non-DBNull value
                    // must be a boxed int.
                    colourAction.BackColor = Color.FromArgb((int)value);
			    }
				OnItemChanged();
			}
		}

        /// <summary>
        /// Getter returns the first SoundAction in the list, or null when there is none. In the
        /// setter, null or any object that is not a SoundAction leaves the alarm with no sound
        /// action.
        /// </summary>
        public virtual object SoundAction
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

				// Whatever the loop found, possibly null, is removed before the replacement is
				// added, which keeps at most one action of this kind from this setter.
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
        /// Same replace pattern as SoundAction, for the first EmailAction.
        /// </summary>
        public virtual object EmailAction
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
				EmailAction emailAction = null;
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

        /// <summary>
        /// Same replace pattern as SoundAction, for the first NotificationAction.
        /// </summary>
        public virtual object NotificationAction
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
        /// Same replace pattern as SoundAction, for the first BringToFrontAction.
        /// </summary>
        public virtual object BringToFrontAction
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
        #endregion
        #region Constructors

        /// <summary>
        /// Runs once, before first use of the class. The colour editor and all viewers are left
        /// without handlers, so only sound, notification and bring-to-front editing open dialogs or
        /// create actions.
        /// </summary>
        static ConditionLessAlarmItem()
        {
            m_soundCheckControlEdit.ButtonPressed += new ButtonPressedHandler(checkControlEdit_ButtonPressed);
            m_soundCheckControlEdit.CheckedChanged += new CheckedChangedHandler(checkControlEdit_CheckedChanged);
            m_notificationCheckControlEdit.ButtonPressed += new ButtonPressedHandler(notificationCheckControlEdit_ButtonPressed);
            m_notificationCheckControlEdit.CheckedChanged += new CheckedChangedHandler(notificationCheckControlEdit_CheckedChanged);
            m_bringToFrontCheckControlEdit.CheckedChanged += new CheckedChangedHandler(bringToFrontCheckControlEdit_CheckedChanged);
        }

        /// <summary>
        /// The device ID is kept on the item; the edit handlers later read it from the row's
        /// "DeviceID" cell, not from this field.
        /// </summary>
        public ConditionLessAlarmItem(Guid deviceID, Alarm alarm) :base(alarm)
        {
            m_deviceID = deviceID;
        }

        #endregion
        #region Properties
    
        /// <summary>
        /// Reads and writes only the first item of the first condition, so the alarm must have at
        /// least one condition holding at least one item.
        /// </summary>
        public override string PerformanceVariableName
        {
            get
            {
                Condition condition = m_alarm.Conditions[0];
                IConditionItem itemToEvaluate = condition.ConditionItems[0];
                return itemToEvaluate.PropertyToEvaluate;
            }
            set
            {
                Condition condition = m_alarm.Conditions[0];
                IConditionItem itemToEvaluate = condition.ConditionItems[0];

                // The item is taken out of the condition before its PropertyToEvaluate changes and
                // added back afterwards.
                condition.RemoveConditionItem(itemToEvaluate);
                itemToEvaluate.PropertyToEvaluate = value;
                condition.AddConditionItem(itemToEvaluate);

                // Every XceedCellColourAction, not just the first, gets the new field name, so
                // cell colouring follows the renamed variable.
                foreach(IAction action in m_alarm.Actions)
                {
                    if(action is XceedCellColourAction)
                    {
                        XceedCellColourAction cca = action as XceedCellColourAction;
                        cca.FieldName = value;
                    }
                }
                OnItemChanged();
            }
        }


        #endregion

        #region Implements IComparable
        public override int CompareTo(object obj)
        {
            // Just return the item as being equal to it
            return 0;
        }
        #endregion

        #region Static Delegate Functions
        /// <summary>
        /// The sound dialog starts from the cell's current SoundAction, or null when the cell is
        /// empty or holds another type. Cancel leaves the cell unchanged; OK stores the dialog's
        /// action and refreshes the SoundAction column editor.
        /// </summary>
        private static void checkControlEdit_ButtonPressed(Cell cell)
		{			
			SoundAction sa = null;
			if (cell.Value != null)
			{
				sa = cell.Value as SoundAction;
			}

			// The using statement scopes the dialog to the if that follows, so it is disposed
			// whichever button closed it.
			using (AlarmSoundConfiguration asc = new AlarmSoundConfiguration(sa))
			if (asc.ShowDialog() == DialogResult.OK)
			{
				cell.Value = asc.SoundAction;
				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}			
		}

		/// <summary>
		/// Returns the checked state the control should keep. Only a change to checked, outside a
		/// guarded push and with a cell, opens the dialog; Cancel returns false so the box falls
		/// back to unchecked. Unchecking returns false and leaves the cell value untouched here.
		/// </summary>
		private static bool checkControlEdit_CheckedChanged(Cell cell, bool newValue)
		{	
			bool returnValue = newValue;
			if ((newValue == true) && (m_bIsSettingEditorValue == false) && (cell != null))
			{
				SoundAction sa = null;
				if (cell.Value != null)
				{
					sa = cell.Value as SoundAction;
				}

				using (AlarmSoundConfiguration asc = new AlarmSoundConfiguration(sa))
				if (DialogResult.OK == asc.ShowDialog())
				{
					cell.Value = asc.SoundAction;
					m_bIsSettingEditorValue = true;
					cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
					m_bIsSettingEditorValue = false;
				}
				else
				{
					returnValue = false;
				}
			}
			return returnValue;
			}

		/// <summary>
		/// Walks up from the grid control through Parent, or through Owner when a Form has no
		/// Parent, until nothing is above. parentControl ends as the topmost control and parentForm
		/// as the first Form met. Example: grid in panel in an AlarmConfiguration owned by a main
		/// form gives parentForm = the AlarmConfiguration and parentControl = the main form.
		/// </summary>
		private static void notificationCheckControlEdit_ButtonPressed(Cell cell)
        {
            NotificationAction action = null;
            if (cell.Value != null)
            {
                action = cell.Value as NotificationAction;
            }

            Control parentControl = cell.GridControl;
            Control super = null;
            Form parentForm = null;

            // First step of the climb, done before the loop so the grid control itself is also
            // checked for being a Form.
            if (parentControl.Parent != null)
            {
                super = parentControl.Parent;
            }
            else if (parentControl is Form && ((Form)parentControl).Owner != null)
            {
                super = ((Form)parentControl).Owner;
            }

            if (parentControl is Form && parentForm == null)
            {
                parentForm = parentControl as Form;
            }

            while (super != null)
            {
                parentControl = super;
                super = null;
                if (parentControl.Parent != null)
                {
                    super = parentControl.Parent;
                }
                else if (parentControl is Form && ((Form)parentControl).Owner != null)
                {
                    super = ((Form)parentControl).Owner;
                }
                
                if (parentControl is Form && parentForm == null)
                {
                    parentForm = parentControl as Form;
                }
            }

            // The first Form found supplies VariableType and ValueMappings, and ac is used without
            // a null check, so it must be an AlarmConfiguration; the topmost control is cast to
            // Form as the dialog's owner.
            AlarmConfiguration ac = parentForm as AlarmConfiguration;

            using (AlarmNotificationConfiguration anc =
                new AlarmNotificationConfiguration((Form)parentControl, action, ac.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, ac.ValueMappings))

            if (anc.ShowDialog() == DialogResult.OK)
            {
                cell.Value = anc.NotificationAction;
                m_bIsSettingEditorValue = true;
                cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
                m_bIsSettingEditorValue = false;
            }
        }

        /// <summary>
        /// Same rules as the sound CheckedChanged handler, with the notification dialog and the
        /// same parent climb as the notification button handler.
        /// </summary>
        private static bool notificationCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
        {
            bool returnValue = newValue;
            if ((newValue == true) && (m_bIsSettingEditorValue == false) && (cell != null))
            {
                NotificationAction action = null;
                if (cell.Value != null)
                {
                    action = cell.Value as NotificationAction;
                }

                Control parentControl = cell.GridControl;
                Control super = null;
                Form parentForm = null;

                if (parentControl.Parent != null)
                {
                    super = parentControl.Parent;
                }
                else if (parentControl is Form && ((Form)parentControl).Owner != null)
                {
                    super = ((Form)parentControl).Owner;
                }

                if (parentControl is Form && parentForm == null)
                {
                    parentForm = parentControl as Form;
                }

                while (super != null)
                {
                    parentControl = super;
                    super = null;
                    if (parentControl.Parent != null)
                    {
                        super = parentControl.Parent;
                    }
                    else if (parentControl is Form && ((Form)parentControl).Owner != null)
                    {
                        super = ((Form)parentControl).Owner;
                    }

                    if (parentControl is Form && parentForm == null)
                    {
                        parentForm = parentControl as Form;
                    }
                }
    

                AlarmConfiguration ac = parentForm as AlarmConfiguration;

                using (AlarmNotificationConfiguration anc =
                    new AlarmNotificationConfiguration((Form)parentControl, action, ac.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, ac.ValueMappings))

                if (DialogResult.OK == anc.ShowDialog())
                {
                    cell.Value = anc.NotificationAction;
                    m_bIsSettingEditorValue = true;
                    cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
                    m_bIsSettingEditorValue = false;
                }
                else
                {
                    returnValue = false;
                }
            }
            return returnValue;
		}
		
		/// <summary>
		/// Checking the box opens no dialog: it builds a new BringToFrontAction from the topmost
		/// form, m_monitor and the row's DeviceID. It only passes newValue through, so the box
		/// always stays as the user set it.
		/// </summary>
		private static bool bringToFrontCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
		{	
			bool returnValue = newValue;
			if ((newValue == true) && (m_bIsSettingEditorValue == false) && (cell != null))
			{
				BringToFrontAction bfa = null;
				if (cell.Value != null)
				{
					bfa = cell.Value as BringToFrontAction;
				}

				Control parentControl = cell.GridControl;

				Control super = null;

				if (parentControl.Parent != null)
				{
					super = parentControl.Parent;
				}
				else if (parentControl is Form && ((Form)parentControl).Owner != null)
				{
					super = ((Form)parentControl).Owner;
				}

				// Same climb as the notification handlers but without recording the first Form;
				// only the topmost control is used.
				while (super != null)
				{
					parentControl = super;
					super = null;
					if (parentControl.Parent != null)
					{
						super = parentControl.Parent;
					}
					else if (parentControl is Form && ((Form)parentControl).Owner != null)
					{
						super = ((Form)parentControl).Owner;
					}
				}

				// DeviceID is unboxed straight to Guid, so the row's "DeviceID" cell must hold a
				// Guid.
				cell.Value = new BringToFrontAction((Form)parentControl, m_monitor, (Guid)cell.ParentRow.Cells["DeviceID"].Value);
				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["BringToFrontAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}
			return returnValue;
		}
		#endregion

		#region Overridden Functions
		/// <summary>
		/// Non-ConditionLessAlarmItem objects compare unequal at once. Otherwise the base
		/// comparison is combined with both colours, then sound and notification actions; each
		/// &amp;&amp; step stops the chain once a term is false.
		/// </summary>
		public override bool Equals(object obj, bool useDeviceID)
        {
			bool areEqual = obj is ConditionLessAlarmItem;
            if (obj is ConditionLessAlarmItem)
            {
                ConditionLessAlarmItem cme = obj as ConditionLessAlarmItem;
                areEqual = base.Equals(obj, useDeviceID);
                // The colour getters return boxed ints or DBNull.Value, and both compare by value
                // with Equals, so two items whose colours hold the same ARGB match.
                areEqual = areEqual && this.ForegroundColor.Equals(cme.ForegroundColor);
                areEqual = areEqual && this.Backgroundcolor.Equals(cme.Backgroundcolor);

                // Handle nulls
                if (this.SoundAction != null)
                {
                    areEqual = areEqual && (this.SoundAction.Equals(cme.SoundAction));
                }
                else
                {
                    areEqual = areEqual && (cme.SoundAction == null);
                }

                // Handle nulls
                if (this.NotificationAction != null)
                {
                    areEqual = areEqual && (this.NotificationAction.Equals(cme.NotificationAction));
                }
                else
                {
                    areEqual = areEqual && (cme.NotificationAction == null);
                }
            }
            return areEqual;
}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
        #endregion

        #region  Clone
        /// <summary>
        /// The copy shares the device ID and wraps whatever Alarm.Clone returns.
        /// </summary>
        public override object Clone()
        {
            // Return a new ConditionLessAlarmItem
            return new ConditionLessAlarmItem(this.DeviceID, m_alarm.Clone() as Alarm);
        }
    #endregion
    }
}
