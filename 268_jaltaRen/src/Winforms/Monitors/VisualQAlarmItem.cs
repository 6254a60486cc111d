/*
 * Wraps an alarm whose first condition holds a list of values and whose actions carry colour,
 * sound, email, notification and bring-to-front settings, and exposes each as an object property
 * that a grid row can bind to. Static editor controls for the sound, notification and
 * bring-to-front columns are shared by every instance. The static constructor hooks their events
 * to handlers that open a configuration dialog and write the chosen action into the grid cell. A
 * static dictionary keyed by Cell keeps an action when its box is unchecked, so checking the box
 * again offers it back. A typed collection and a colour action that paints one grid cell follow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Alarms.Common;
using jaltaRen.Alarms.Client;
using jaltaRen.WinForms.CustomControls;

using Xceed.Grid;
using Xceed.Utils.Collections;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Every property below reads Conditions[0] and its ConditionItems[0], or scans Actions for the
	/// first action of a type, so the wrapped alarm needs at least one condition with one item
	/// before any of them is touched.
	/// </summary>
	public class VisualQAlarmItem : ValueAlarmItem
	{
		#region ValueChanged Handler Variables
		/// <summary>
		/// Editor and viewer controls are static, so one pair per column is shared across all
		/// instances; only the edit controls get event handlers, in the static constructor.
		/// </summary>
		protected static CheckColourControl			m_checkColourEdit				= new CheckColourControl();
		protected static CheckColourControl			m_checkColourViewer				= new CheckColourControl();

		protected static ButtonCheckControl			m_soundCheckControlEdit			= new ButtonCheckControl();
		protected static ButtonCheckControl			m_soundCheckControlViewer		= new ButtonCheckControl();

		protected static ButtonCheckControl			m_notificationCheckControlEdit	= new ButtonCheckControl();
		protected static ButtonCheckControl			m_notificationCheckControlViewer= new ButtonCheckControl();

		protected static CheckControl				m_bringToFrontCheckControlEdit	= new CheckControl();
		protected static CheckControl				m_bringToFrontCheckControlViewer = new CheckControl();

		/// <summary>
		/// Holds the last action seen in a cell when its box was unchecked, keyed by the Cell
		/// object. The sound and notification handlers use it to seed the dialog when the box is
		/// checked again on an empty cell.
		/// </summary>
		protected static Dictionary<Cell, object>	m_cachedValues					= new Dictionary<Cell, object>();
		#endregion

		#region Accessor Methods
		public static CheckColourControl ColourEditor	
		{ 
			get
			{ return m_checkColourEdit; }
		}

		public static CheckColourControl ColourViewer	
		{
			get
			{ return m_checkColourViewer; }
		}

		public static ButtonCheckControl SoundEditor	
		{ 
			get
			{ return m_soundCheckControlEdit; }
		}

		public static ButtonCheckControl SoundViewer	
		{
			get
			{ return m_soundCheckControlViewer; }
		}

		public static ButtonCheckControl NotificationEditor	
		{ 
			get
			{ return m_notificationCheckControlEdit; }
		}

		public static ButtonCheckControl NotificationViewer	
		{
			get
			{ return m_notificationCheckControlViewer; }
		}

		public static CheckControl BringToFrontEditor
		{
			get
			{ return m_bringToFrontCheckControlEdit;}
		}

		public static CheckControl BringToFrontViewer
		{
			get
			{ return m_bringToFrontCheckControlViewer;}
		}
		#endregion

		#region Member Variables
		/// <summary>
		/// Raised only around SetControlValue calls in the handlers, so a CheckedChanged raised
		/// while the editor is being refreshed skips the dialog branch instead of opening it a
		/// second time.
		/// </summary>
		protected static bool						m_bIsSettingEditorValue			= false;
		/// <summary>
		/// Monitor handed to each BringToFrontAction created when a bring-to-front box is checked;
		/// read at that moment through CurrentMonitor.
		/// </summary>
		protected static MonitorBase				m_monitor						= null;
		#endregion

		/// <summary>
		/// Runs once per application domain, before first use of the type, so each handler is
		/// attached exactly once. The colour editor and all viewer controls get no handlers here.
		/// </summary>
		static VisualQAlarmItem()
		{
			m_soundCheckControlEdit.ButtonPressed += new ButtonPressedHandler(checkControlEdit_ButtonPressed);
			m_soundCheckControlEdit.CheckedChanged += new CheckedChangedHandler(checkControlEdit_CheckedChanged);

			m_notificationCheckControlEdit.ButtonPressed += new ButtonPressedHandler(notificationCheckControlEdit_ButtonPressed);
			m_notificationCheckControlEdit.CheckedChanged += new CheckedChangedHandler(notificationCheckControlEdit_CheckedChanged);

			m_bringToFrontCheckControlEdit.CheckedChanged += new CheckedChangedHandler(bringToFrontCheckControlEdit_CheckedChanged);
		}

		#region Contructors
		public VisualQAlarmItem(Guid deviceID, Alarm alarm)
			: base(alarm)
		{
			m_deviceID = deviceID;
		}
		#endregion

		#region Overriden Accessor Methods
		/// <summary>
		/// Gets or sets the PerformanceVariableName for this instance.
		/// </summary>
		public override string PerformanceVariableName 
		{
			// Returns the property name of the first item of the first condition.
			get
			{
				Condition cond					= m_alarm.Conditions[0];
				IConditionItem conditionItem	= cond.ConditionItems[0];

				return conditionItem.PropertyToEvaluate;
			}
			// The item is taken out of the condition, renamed and added back rather than edited in
			// place. Each XceedCellColourAction then gets the new name as FieldName, so cell
			// colouring follows the renamed variable.
			set
			{
				Condition cond					= m_alarm.Conditions[0];
				IConditionItem conditionItem	= cond.ConditionItems[0];
				
				cond.RemoveConditionItem(conditionItem);

				conditionItem.PropertyToEvaluate= value;
				cond.AddConditionItem(conditionItem);

				foreach(IAction action in m_alarm.Actions)
				{
					if (action is XceedCellColourAction)
					{
						XceedCellColourAction colourAction = action as XceedCellColourAction;
						colourAction.FieldName = value;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the Value for this instance.
		/// </summary>
		public override object Value 
		{
			// The first condition item must be a ListConditionItem with at least one value;
			// otherwise the cast gives null or the index is out of range and this throws.
			get
			{
				Condition cond					= m_alarm.Conditions[0];
				IConditionItem conditionItem	= cond.ConditionItems[0];
				ListConditionItem listConditionItem = conditionItem as ListConditionItem;

				// Currently we can just use one value (the first one)
				return listConditionItem.ValueList[0];
			}
			// Replaces the whole list with the single new value: a list [5, 7] set to 9 becomes
			// [9]. The item is removed and re-added around the change, and OnItemChanged is called
			// after it.
			set
			{
				Condition cond					= m_alarm.Conditions[0];
				IConditionItem conditionItem	= cond.ConditionItems[0];

				cond.RemoveConditionItem(conditionItem);

				ListConditionItem listConditionItem = conditionItem as ListConditionItem;
				listConditionItem.ValueList.Clear();
				listConditionItem.ValueList.Add(value);

				cond.AddConditionItem(listConditionItem);

				OnItemChanged();
			}
		}

		/// <summary>
		/// Returns 0 unless both objects are VisualQAlarmItems whose Values share one IComparable
		/// type. For example, values 3 and 5 compare as negative, while 3 and "5" compare as 0, so
		/// mixed types sort as equal.
		/// </summary>
		public override int CompareTo(object obj)
		{
			int iResult = 0;
			if (obj is VisualQAlarmItem)
			{
				VisualQAlarmItem compObj = obj as VisualQAlarmItem;

				if (this.Value is IComparable && this.Value.GetType().Equals(compObj.Value.GetType()))
				{
					IComparable compValue = this.Value as IComparable;
					iResult = compValue.CompareTo(compObj.Value);
				}
			}

			return iResult;
		}
		#endregion

		#region IColourActionHandler Members

		/// <summary>
		/// Gets or sets the foreground color for this instance.
		/// </summary>
		public virtual object ForegroundColor
		{
			// Uses the first IColourAction; the alarm must hold one or this throws. Color.Empty
			// comes back as DBNull.Value, so a grid cell shows no colour. Any other colour comes
			// back as its ARGB int: Color.Red gives -65536 (0xFFFF0000).
			get
			{	// Assume there is one IColourAction for now
				IColourAction colourAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is IColourAction)
					{
						colourAction = action as IColourAction;
						break;
					}
				}

				object objColor = null;
				if (colourAction.ForeColor == Color.Empty) // No colour set
				{
					objColor = DBNull.Value;
				}
				else
				{
					objColor = colourAction.ForeColor.ToArgb();
				}

				return objColor;
			}
			// The reverse of the getter: DBNull.Value stores Color.Empty, and any other value goes
			// through Convert.ToInt32 and Color.FromArgb. A null value throws at the Equals call.
			set
			{	// Assume there is one IColourAction for now
				IColourAction colourAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is IColourAction)
					{
						colourAction = action as IColourAction;
						break;
					}
				}

				if (value.Equals(DBNull.Value))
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
		/// Gets or sets the background color for this instance.
		/// </summary>
		public virtual object Backgroundcolor
		{
			// Same lookup and DBNull mapping as ForegroundColor, applied to BackColor.
			get
			{	// Assume there is one IColourAction for now
				IColourAction colourAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is IColourAction)
					{
						colourAction = action as IColourAction;
						break;
					}
				}

				object objColor = null;
				if (colourAction.BackColor == Color.Empty) // No colour set
				{
					objColor = DBNull.Value;
				}
				else
				{
					objColor = colourAction.BackColor.ToArgb();
				}

				return objColor;
			}			
			// Unlike the foreground setter, this unboxes with a direct (int) cast, so the value
			// must be a boxed int; a boxed long or a string throws InvalidCastException.
			set
			{	// Assume there is one IColourAction for now
				IColourAction colourAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is IColourAction)
					{
						colourAction = action as IColourAction;
						break;
					}
				}

				if (value.Equals(DBNull.Value))
				{
					colourAction.BackColor = Color.Empty;
				}
				else
				{
					colourAction.BackColor = Color.FromArgb((int)value);
				}

				OnItemChanged();
			}
		}
		#endregion

		#region ISoundActionHandler Members

		/// <summary>
		/// Gets or sets the SoundAction for this instance.
		/// </summary>
		public virtual object SoundAction
		{
			// Returns the first SoundAction in the alarm, or null when there is none.
			get
			{	// Assume there is one SoundAction for now
				SoundAction soundAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is SoundAction)
					{
						soundAction = action as SoundAction;
						break;
					}
				}

				return soundAction;
			}
			// Removes the current SoundAction and adds the new one only when the value is a
			// SoundAction. Setting null or any other type leaves the alarm with no sound action.
			set
			{
				// Assume there is one SoundAction for now
				SoundAction soundAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is SoundAction)
					{
						soundAction = action as SoundAction;
						break;
					}
				}
				m_alarm.RemoveAction(soundAction);

				soundAction = value as SoundAction;
				if (soundAction != null)
				{
					m_alarm.AddAction(soundAction);
				}

				OnItemChanged();
			}
		}
		#endregion

		#region IEmailActionHandler Members
		public virtual object EmailAction
		{
			// Returns the first EmailAction, or null.
			get
			{	// Assume there is one EmailAction for now
				EmailAction emailAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is EmailAction)
					{
						emailAction = action as EmailAction;
						break;
					}
				}

				return emailAction;
			}
			// Same replace pattern as SoundAction: the old EmailAction is removed, and only an
			// EmailAction value is added back.
			set
			{
				// Assume there is one EmailAction for now
				EmailAction emailAction = null;
				foreach(IAction action in m_alarm.Actions)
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
		#endregion

		#region INotificationActionHandler Members

		/// <summary>
		/// Gets or sets the NotificationAction for this instance.
		/// </summary>
		public virtual object NotificationAction
		{
			// Returns the first NotificationAction, or null.
			get
			{	// Assume there is one NotificationAction for now
				NotificationAction notificationAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is NotificationAction)
					{
						notificationAction = action as NotificationAction;
						break;
					}
				}

				return notificationAction;
			}
			// Same replace pattern as SoundAction, for NotificationAction.
			set
			{
				// Assume there is one NotificationAction for now
				NotificationAction notificationAction = null;
				foreach(IAction action in m_alarm.Actions)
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
		#endregion

		#region IBringToFrontActionHandler Members
		public virtual object BringToFrontAction
		{
			// Returns the first BringToFrontAction, or null.
			get
			{	// Assume there is one BringToFrontAction for now
				BringToFrontAction bringToFrontAction = null;
				foreach(IAction action in m_alarm.Actions)
				{
					if (action is BringToFrontAction)
					{
						bringToFrontAction = action as BringToFrontAction;
						break;
					}
				}

				return bringToFrontAction;
			}
			// Same replace pattern as SoundAction, for BringToFrontAction.
			set
			{
				// Assume there is one BringToFrontAction for now
				BringToFrontAction bringToFrontAction = null;
				foreach(IAction action in m_alarm.Actions)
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

		#region Editor Event Handlers
		/// <summary>
		/// Opens the sound dialog seeded with the cell's current action, if any. On OK it stores
		/// the result in the cell, then pushes it into the SoundAction column editor with the flag
		/// raised, so the CheckedChanged handler skips its dialog. This path does not update the
		/// cache.
		/// </summary>
		private static void checkControlEdit_ButtonPressed(Cell cell)
		{
			SoundAction oExistingValue = null;
			if (cell.Value != null)
			{
				oExistingValue = cell.Value as SoundAction;
			}

			AlarmSoundConfiguration form = new AlarmSoundConfiguration(oExistingValue);
			if (form.ShowDialog() == DialogResult.OK)
			{
				cell.Value = form.SoundAction;

				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}
		}

		// This is ugly because we have to remember the value for when it is re-checked or have the full name of the
		// sound file in the grid. The latter is not nice, but this does allow to the user to change the name of the sound file,
		// specify a different one or have no sound alarm at all
		private static bool checkControlEdit_CheckedChanged(Cell cell, bool newValue)
		{
			bool bResult = newValue;

			if (newValue && m_bIsSettingEditorValue == false && cell != null)
			{
				SoundAction oExistingValue = null;
				if (cell.Value != null)
				{
					oExistingValue = cell.Value as SoundAction;
				}
				else if (m_cachedValues.ContainsKey(cell))
				{
					oExistingValue = m_cachedValues[cell] as SoundAction;
				}

				AlarmSoundConfiguration form = new AlarmSoundConfiguration(oExistingValue);
				//don't want focus to revert to window so checking result
				if (DialogResult.OK == form.ShowDialog())
				{
					cell.Value = form.SoundAction;
					m_cachedValues[cell] = form.SoundAction;

					m_bIsSettingEditorValue = true;
					cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
					m_bIsSettingEditorValue = false;
				}
				else
				{
					bResult = false;
				}
			}
			else if (newValue == false)
			{
				// The values may have been changed, so cache it
				if (cell.Value != null)
				{
					m_cachedValues[cell] = cell.Value;
				}

				cell.Value = null;
			}

			return bResult;
		}

		/// <summary>
		/// The dialog needs the enclosing AlarmConfiguration for VariableType and ValueMappings,
		/// and the row's DeviceID cell, which must hold a Guid.
		/// </summary>
		private static void notificationCheckControlEdit_ButtonPressed(Cell cell)
		{
			NotificationAction oExistingValue = null;
			if (cell.Value != null)
			{
				oExistingValue = cell.Value as NotificationAction;
			}

			// Climbs from the grid through Parent, or Owner when a Form has no Parent. parentForm
			// keeps the first Form met and control ends at the outermost one. A grid in a panel on
			// an AlarmConfiguration owned by a main window gives parentForm as the
			// AlarmConfiguration and control as the main window.
			Control control = cell.GridControl;
			Control parentControl = null;
			Form parentForm = null;
			if (control.Parent != null)
			{
				parentControl = control.Parent;
			}
			else if (control is Form && (control as Form).Owner != null)
			{
				parentControl = (control as Form).Owner;
			}

			if (control is Form && parentForm == null)
			{
				parentForm = control as Form;
			}

			while (parentControl != null)
			{
				control = parentControl;
				parentControl = null;

				if (control.Parent != null)
				{
					parentControl = control.Parent;
				}
				else if (control is Form && (control as Form).Owner != null)
				{
					parentControl = (control as Form).Owner;
				}

				if (control is Form && parentForm == null)
				{
					parentForm = control as Form;
				}
			}

			AlarmConfiguration parentAlarmConfig = parentForm as AlarmConfiguration;

			// The outermost control is cast to Form to own the dialog, so the climb must end on a
			// Form, and the nearest Form must be an AlarmConfiguration.
			AlarmNotificationConfiguration form = new AlarmNotificationConfiguration((Form)control, oExistingValue, 
				parentAlarmConfig.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, parentAlarmConfig.ValueMappings);
			// On OK the result goes into the cell and is pushed to the NotificationAction column
			// editor under the flag, as in the sound handler; the cache is not touched here.
			if (form.ShowDialog() == DialogResult.OK)
			{
				cell.Value = form.NotificationAction;

				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}
		}

		/// <summary>
		/// Same check and uncheck flow as the sound handler, using the notification dialog and
		/// caching NotificationAction values.
		/// </summary>
		private static bool notificationCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
		{
			bool bResult = newValue;

			if (newValue && m_bIsSettingEditorValue == false && cell != null)
			{
				NotificationAction oExistingValue = null;
				if (cell.Value != null)
				{
					oExistingValue = cell.Value as NotificationAction;
				}
				else if (m_cachedValues.ContainsKey(cell))
				{
					oExistingValue = m_cachedValues[cell] as NotificationAction;
				}

				// Same parent and owner climb as in the button handler: parentForm is the nearest
				// Form and control is the outermost.
				Control control = cell.GridControl;
				Control parentControl = null;
				Form parentForm = null;
				if (control.Parent != null)
				{
					parentControl = control.Parent;
				}
				else if (control is Form && (control as Form).Owner != null)
				{
					parentControl = (control as Form).Owner;
				}

				if (control is Form && parentForm == null)
				{
					parentForm = control as Form;
				}

				while (parentControl != null)
				{
					control = parentControl;
					parentControl = null;

					if (control.Parent != null)
					{
						parentControl = control.Parent;
					}
					else if (control is Form && (control as Form).Owner != null)
					{
						parentControl = (control as Form).Owner;
					}

					if (control is Form && parentForm == null)
					{
						parentForm = control as Form;
					}
				}

				AlarmConfiguration parentAlarmConfig = parentForm as AlarmConfiguration;

				AlarmNotificationConfiguration form = new AlarmNotificationConfiguration((Form)control, oExistingValue,
					parentAlarmConfig.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, parentAlarmConfig.ValueMappings);
				//don't want focus to revert to window so checking result
				if (DialogResult.OK == form.ShowDialog())
				{
					cell.Value = form.NotificationAction;
					m_cachedValues[cell] = form.NotificationAction;

					m_bIsSettingEditorValue = true;
					cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
					m_bIsSettingEditorValue = false;
				}
				else
				{
					bResult = false;
				}
			}
			else if (newValue == false)
			{
				// The values may have been changed, so cache it
				if (cell.Value != null)
				{
					m_cachedValues[cell] = cell.Value;
				}

				cell.Value = null;
			}

			return bResult;
		}

		private static bool bringToFrontCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
		{
			bool bResult = newValue;

			// Checking creates a fresh action at once, with no dialog, bound to the current static
			// monitor. Unchecking clears the cell value.
			if (newValue && m_bIsSettingEditorValue == false && cell != null)
			{
				BringToFrontAction oExistingValue = null;
				if (cell.Value != null)
				{
					oExistingValue = cell.Value as BringToFrontAction;
				} 

				// Climbs to the outermost control only, which must be a Form because it becomes
				// the action's form argument. No nearest-form lookup is needed, since no dialog
				// opens.
				Control control = cell.GridControl;
				Control parentControl = null;
				if (control.Parent != null)
				{
					parentControl = control.Parent;
				}
				else if (control is Form && (control as Form).Owner != null)
				{
					parentControl = (control as Form).Owner;
				}

				while (parentControl != null)
				{
					control = parentControl;
					parentControl = null;

					if (control.Parent != null)
					{
						parentControl = control.Parent;
					}
					else if (control is Form && (control as Form).Owner != null)
					{
						parentControl = (control as Form).Owner;
					}
				}

				// The row's DeviceID cell must hold a Guid. If CurrentMonitor has not been set,
				// the action is built with a null monitor.
				cell.Value = new BringToFrontAction((Form)control, m_monitor, (Guid)cell.ParentRow.Cells["DeviceID"].Value);

				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["BringToFrontAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}
			else if (newValue == false)
			{
				// Nothing is cached here; checking the box again builds a new action.
				cell.Value = null;
			}

			return bResult;
		}

		/// <summary>
		/// Static, so setting it changes the monitor used for every bring-to-front box checked from
		/// then on.
		/// </summary>
		public static MonitorBase CurrentMonitor
		{
			get { return m_monitor; }
			set { m_monitor = value; }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Returns false for any object that is not a VisualQAlarmItem. Otherwise it needs base
		/// equality, then equal Value, foreground and background colours, sound action and
		/// notification action. A null action on this side matches only a null action on the other
		/// side. Email and bring-to-front actions are not compared.
		/// </summary>
		public override bool Equals(object obj, bool useDeviceID)
		{
			bool bResult = (obj is VisualQAlarmItem);

			if (obj is VisualQAlarmItem)
			{
				VisualQAlarmItem alarmItemToCompare = obj as VisualQAlarmItem;

				bResult = base.Equals (obj, useDeviceID);
			
				bResult = bResult && this.Value.Equals (alarmItemToCompare.Value);

				bResult = bResult && this.ForegroundColor.Equals (alarmItemToCompare.ForegroundColor);
				bResult = bResult && this.ForegroundColor.Equals (alarmItemToCompare.ForegroundColor);

				bResult = bResult && this.Backgroundcolor.Equals (alarmItemToCompare.Backgroundcolor);

				if (this.SoundAction != null)
				{
					bResult = bResult && this.SoundAction.Equals (alarmItemToCompare.SoundAction);
				}
				else
				{
					bResult = bResult && (alarmItemToCompare.SoundAction == null);
				}

				if (this.NotificationAction != null)
				{
					bResult = bResult && this.NotificationAction.Equals (alarmItemToCompare.NotificationAction);
				}
				else
				{
					bResult = bResult && (alarmItemToCompare.NotificationAction == null);
				}
			}

			return bResult;
		}

		/// <summary>
		/// Defers to the base hash, so items that differ only in value, colours or actions can
		/// share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Builds a new item with the same device ID around the alarm's own Clone result.
		/// </summary>
		public override object Clone()
		{
			return new VisualQAlarmItem(this.DeviceID, m_alarm.Clone() as Alarm);
		}
		#endregion
	}

	/// <summary>
	/// Typed view over AlarmItemCollection: entries that are not VisualQAlarmItems read back as
	/// null through this indexer.
	/// </summary>
	public class VisualQAlarmItemCollection : AlarmItemCollection
	{
		public new VisualQAlarmItem this[int index]
		{
			get	{ return base.InnerList[index] as VisualQAlarmItem; }
			set	
			{ 
				// The list is refiltered after each replacement through the indexer.
				base.InnerList[index] = value;
				refilterList();
			}
		}

		public VisualQAlarmItemCollection() : base()
		{	
		}
	}

	/// <summary>
	/// Colours one Xceed grid cell. The target is either a Cell passed in directly or a key that
	/// the position provider maps to row and column coordinates. Only the key and the two colours
	/// are serialized; the grid and provider must be supplied again through Initialize.
	/// </summary>
	[Serializable]
	public class XceedCardColourAction : BaseAction, IColourAction
	{
		#region Constants
		/// <summary>
		/// Names under which GetObjectData stores values and the serialization constructor reads
		/// them back.
		/// </summary>
		private const string KEY					= "key";
		private const string GRID_CONTROL			= "gridControl";
		private const string POSITION_PROVIDER		= "positionProvider";
		private const string CELL_FORECOLOUR		= "cellForeColour";
		private const string CELL_BACKCOLOUR		= "cellBackColour";

		/// <summary>
		/// Hashtable keys that Initialize looks up to find the grid and the position provider.
		/// </summary>
		public const string XCEED_CARD_COLOUR_GRID_CONTROL			= "XceedCardGridControl";
		public const string XCEED_CARD_COLOUR_POSITION_PROVIDER		= "XceedCardPositionProvider";
		#endregion

		#region Member Variables
		private object							m_key				= null;
		private Xceed.Grid.GridControl			m_gridControl		= null;
		private IPositionProvider				m_positionProvider	= null;
		private Color							m_foreColour;
		private Color							m_backColor;
		#endregion

		#region Accessor Methods
		/// <summary>
		/// Gets or sets the GridControl for this instance.
		/// </summary>
		public Xceed.Grid.GridControl GridControl
		{
			get { return m_gridControl; }
			set { m_gridControl = value; }
		}

		/// <summary>
		/// Gets or sets the PositionProvider for this instance.
		/// </summary>
		public IPositionProvider PositionProvider
		{
			get { return m_positionProvider; }
			set { m_positionProvider = value; }
		}

		#region IColourAction Members

		/// <summary>
		/// Exposes the key that the parameterless Perform and Unperform use as their target.
		/// </summary>
		public object DeviceID
		{
			get { return m_key; }
			set { m_key = value; }
		}

		/// <summary>
		/// Gets or sets the ForeColour for this instance.
		/// </summary>
		public Color ForeColor
		{
			get { return m_foreColour; }
			set { m_foreColour = value; }
		}

		/// <summary>
		/// Gets or sets the BackColor for this instance.
		/// </summary>
		public Color BackColor
		{
			get { return m_backColor; }
			set { m_backColor = value; }
		}
		#endregion

		#endregion

		#region Constructors
		public XceedCardColourAction(object key, Xceed.Grid.GridControl gridControl, IPositionProvider positionProvider,
			Color foreColour, Color backColor)
		{
			m_key				= key;
			m_gridControl		= gridControl;
			m_positionProvider	= positionProvider;
			m_foreColour		= foreColour;
			m_backColor			= backColor;
		}

		/// <summary>
		/// Restores only the key and the colours; the grid and provider stay null until Initialize
		/// runs.
		/// </summary>
		public XceedCardColourAction(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
		{
			m_key			= serializationInfo.GetValue(XceedCardColourAction.KEY, typeof(object));
			m_foreColour	= (Color) serializationInfo.GetValue(XceedCardColourAction.CELL_FORECOLOUR, typeof(Color));
			m_backColor		= (Color) serializationInfo.GetValue(XceedCardColourAction.CELL_BACKCOLOUR, typeof(Color));
		}
		#endregion

		#region Overriden Methods
		/// <summary>
		/// A missing entry, or one of the wrong type, leaves the matching field null. With a null
		/// provider, Perform and Unperform then affect only targets that are Cells.
		/// </summary>
		public override void Initialize(Hashtable actionTargets)
		{
			m_gridControl		= actionTargets[XCEED_CARD_COLOUR_GRID_CONTROL] as Xceed.Grid.GridControl;
			m_positionProvider	= actionTargets[XCEED_CARD_COLOUR_POSITION_PROVIDER] as IPositionProvider;
		}

		public override void Perform()
		{
			this.Perform(m_key);
		}

		/// <summary>
		/// A Cell target is painted directly. Any other target needs both a position provider and a
		/// grid. A colour equal to Color.Empty is skipped, so that channel keeps whatever colour
		/// the cell already had.
		/// </summary>
		public override void Perform(object actionTarget)
		{
			if (actionTarget is Cell)
			{
				Cell cell = actionTarget as Cell;

				if (m_backColor != Color.Empty)
				{
					cell.BackColor = m_backColor;
				}

				if (m_foreColour != Color.Empty)
				{
					cell.ForeColor = m_foreColour;
				}
				return;
			}

			if (m_positionProvider != null)
			{
				// Y selects the data row and X the cell, and both must be in range. With 10 rows
				// and 3 cells, (2, 5) paints row 5, cell 2. With 4 rows, (2, 5) does nothing.
				Coordinates pos = m_positionProvider[actionTarget];

				if (m_gridControl.DataRows.Count > pos.Y && pos.Y > -1)
				{
					DataRow dataRow = m_gridControl.DataRows[pos.Y];

					if (dataRow.Cells.Count > pos.X && pos.X > -1)
					{
						// Find the cell
						Cell cell = dataRow.Cells[pos.X];

						// Changed it
						if (m_backColor != Color.Empty)
						{
							cell.BackColor = m_backColor;
						}

						if (m_foreColour != Color.Empty)
						{
							cell.ForeColor = m_foreColour;
						}
					}
				}
			}
		}

		public override void Unperform()
		{
			this.Unperform(m_key);
		}

		/// <summary>
		/// Resets both colours to Color.Empty, whichever ones Perform actually set, using the same
		/// Cell-or-coordinates lookup and bounds checks.
		/// </summary>
		public override void Unperform(object actionTarget)
		{
			if (actionTarget is Cell)
			{
				Cell cell = actionTarget as Cell;

				cell.BackColor = Color.Empty;
				cell.ForeColor = Color.Empty;
				return;
			}

			if (m_positionProvider != null)
			{
				Coordinates pos = m_positionProvider[actionTarget];

				if (m_gridControl.DataRows.Count > pos.Y && pos.Y > -1)
				{
					DataRow dataRow = m_gridControl.DataRows[pos.Y];

					if (dataRow.Cells.Count > pos.X && pos.X > -1)
					{
						// Find the cell
						Cell cell = dataRow.Cells[pos.X];

						// Restore it
						cell.BackColor = Color.Empty;
						cell.ForeColor = Color.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Writes only the key and the two colours; the grid and provider are restored by
		/// Initialize after deserialization.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(XceedCardColourAction.KEY, m_key);
			info.AddValue(XceedCardColourAction.CELL_FORECOLOUR, m_foreColour);
			info.AddValue(XceedCardColourAction.CELL_BACKCOLOUR, m_backColor);
		}

		/// <summary>
		/// The clone shares the same key, grid and provider references, and copies the colours and
		/// the Disabled flag.
		/// </summary>
		public override object Clone()
		{
			XceedCardColourAction clonedAction = new XceedCardColourAction(this.m_key, this.m_gridControl, this.m_positionProvider, 
				this.m_foreColour, this.m_backColor);
			clonedAction.Disabled = this.Disabled;
			return clonedAction;
		}
		#endregion
	}
}
