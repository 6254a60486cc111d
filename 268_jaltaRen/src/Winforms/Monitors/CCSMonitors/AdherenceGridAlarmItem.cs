/*
 * Wraps one Alarm as an editable grid row: the first condition item's evaluated property, the
 * first colour action's back colour, and the sound, email, notification and bring-to-front actions
 * are exposed as object-typed properties. Each setter edits the alarm's conditions or actions and
 * then calls OnItemChanged. One editor and one viewer control of each kind are static, so every
 * row shares them. The static constructor hooks the edit controls to handlers that open
 * configuration dialogs and write the result into the grid cell. CurrentMonitor has to be assigned
 * before the bring-to-front check is used.
 */
using System;
using jaltaRen.Alarms.Common;
using jaltaRen.Alarms.Client;
using Xceed.Grid;
using jaltaRen.WinForms.CustomControls;
using System.Windows.Forms;
using jaltaRen.Framework.Common;
#pragma warning disable 612

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
	public class AdherenceGridAlarmItem : PerformanceVariableAlarmItem
	{
		/// <summary>
		/// Static, so every row shares these instances; they are reached only through the static
		/// properties below.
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
		/// Raised around each SetControlValue call so that a CheckedChanged event raised by that
		/// programmatic update returns straight away instead of opening the dialog a second time.
		/// </summary>
		protected static bool m_bIsSettingEditorValue = false;

		/// <summary>
		/// Passed into every BringToFrontAction made by the bring-to-front editor; it stays null
		/// until CurrentMonitor is set.
		/// </summary>
		protected static MonitorBase m_monitor = null;

		public static CheckColourControl ColourEditor
		{
			get{return m_checkColourEdit;}
		}
		public static CheckColourControl ColourViewer
		{
			get{return m_checkColourViewer;}
		}
		public static ButtonCheckControl SoundEditor
		{
			get{return m_soundCheckControlEdit;}
		}
		public static ButtonCheckControl SoundViewer
		{
			get{return m_soundCheckControlViewer;}
		}

		public static ButtonCheckControl NotificationEditor
		{
			get{return m_notificationCheckControlEdit;}
		}
		public static ButtonCheckControl NotificationViewer
		{
			get{return m_notificationCheckControlViewer;}
		}

		public static CheckControl BringToFrontEditor
		{
			get{return m_bringToFrontCheckControlEdit;}
		}
		public static CheckControl BringToFrontViewer
		{
			get{return m_bringToFrontCheckControlViewer;}
		}

		public static MonitorBase CurrentMonitor
		{
			get{return m_monitor;}
			set{m_monitor = value;}
		}

		/// <summary>
		/// Only the Edit controls get handlers here; the Viewer controls have no handlers attached.
		/// The bring-to-front editor handles only CheckedChanged, because it has no dialog button.
		/// </summary>
		static AdherenceGridAlarmItem()
		{
			m_soundCheckControlEdit.ButtonPressed += new ButtonPressedHandler(checkControlEdit_ButtonPressed);
			m_soundCheckControlEdit.CheckedChanged += new CheckedChangedHandler(checkControlEdit_CheckedChanged);

			m_notificationCheckControlEdit.ButtonPressed += new ButtonPressedHandler(notificationCheckControlEdit_ButtonPressed);
			m_notificationCheckControlEdit.CheckedChanged += new CheckedChangedHandler(notificationCheckControlEdit_CheckedChanged);


			m_bringToFrontCheckControlEdit.CheckedChanged += new CheckedChangedHandler(bringToFrontCheckControlEdit_CheckedChanged);
		}

		
		public AdherenceGridAlarmItem(Guid deviceID, Alarm alarm) : base(alarm)
		{
			m_deviceID = deviceID;
		}

		/// <summary>
		/// Reads and writes the first item of the alarm's first condition, so the alarm needs at
		/// least one condition holding at least one item.
		/// </summary>
		public override string PerformanceVariableName
		{
			get
			{
				Condition c = m_alarm.Conditions[0] as Condition;
				IConditionItem ci = c.ConditionItems[0] as IConditionItem;
				return ci.PropertyToEvaluate;
			}
			set
			{
				Condition c = m_alarm.Conditions[0] as Condition;
				IConditionItem ci = c.ConditionItems[0] as IConditionItem;
				// The item is taken out, changed and added back, so the condition gets it again
				// through AddConditionItem with the new property set.
				c.RemoveConditionItem(ci);
				ci.PropertyToEvaluate = value;
				c.AddConditionItem(ci);
				// Every cell colour action is moved to the new field, so the colouring follows the
				// renamed variable.
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is XceedCellColourAction)
					{
						XceedCellColourAction cca = a as XceedCellColourAction;
						cca.FieldName = value;
					}

				}
				this.OnItemChanged();
			}
		}

		/// <summary>
		/// Uses the first IColourAction in the alarm's action list and dereferences it without a
		/// null check. Color.Empty maps to DBNull; any other colour maps to its ARGB int, for
		/// example opaque red gives -65536.
		/// </summary>
		public virtual object Backgroundcolor
		{
			get
			{
				IColourAction c = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is IColourAction)
					{
						c = a as IColourAction;
						break;
					}
				}
				object backColour = null;
				if (c.BackColor == System.Drawing.Color.Empty)
					backColour = System.DBNull.Value;
				else
					backColour = c.BackColor.ToArgb();
				return backColour;
			}
			set
			{
				IColourAction c = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is IColourAction)
					{
						c = a as IColourAction;
						break;
					}
				}

				// The value must be DBNull or a boxed int, because the (int) cast throws for any
				// other type.
				if(value.Equals(System.DBNull.Value))
					c.BackColor = System.Drawing.Color.Empty;
				else
					c.BackColor = System.Drawing.Color.FromArgb((int)value);
				this.OnItemChanged();
			}
		}
		public virtual object SoundAction
		{
			get
			{
				SoundAction sa = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is SoundAction)
					{
						sa = a as SoundAction;
						break;
					}
				}
				return sa;
			}
			// Any existing sound action is removed first, and the value is added only when it is a
			// SoundAction. Assigning null or any other type therefore leaves the alarm with no
			// sound action. The email, notification and bring-to-front setters below work the same
			// way.
			set
			{
				SoundAction sa = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is SoundAction)
					{
						sa = a as SoundAction;
						break;
					}
				}
				m_alarm.RemoveAction(sa);
				sa = value as SoundAction;
				if(sa != null)
					m_alarm.AddAction(sa);
				this.OnItemChanged();
			}
		}
		public virtual object EmailAction
		{
			get
			{
				EmailAction ea = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is EmailAction)
					{
						ea = a as EmailAction;
						break;
					}
				}
				return ea;
			}
			set
			{
				EmailAction ea = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is EmailAction)
					{
						ea = a as EmailAction;
						break;
					}
				}
				m_alarm.RemoveAction(ea);
				ea = value as EmailAction;
				if(ea != null)
					m_alarm.AddAction(ea);
				this.OnItemChanged();
			}
		}
		public virtual object NotificationAction
		{
			get
			{
				NotificationAction na = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is NotificationAction)
					{
						na = a as NotificationAction;
						break;
					}
				}
				return na;
			}
			set
			{
				NotificationAction na = null;
				foreach(IAction a in m_alarm.Actions )
				{
					if(a is NotificationAction)
					{
						na = a as NotificationAction;
						break;
					}
				}
				m_alarm.RemoveAction(na);
				na = value as NotificationAction;
				if(na != null)
					m_alarm.AddAction(na);
				this.OnItemChanged();
			}
		}
		public virtual object BringToFrontAction
		{
			get
			{
				BringToFrontAction bfa = null;
				foreach(IAction a in m_alarm.Actions )
				{
                    if (a is BringToFrontAction btfa)
                    {
                        bfa = btfa as BringToFrontAction;
						break;
					}
				}
				return bfa;
			}
			set
			{
				BringToFrontAction bfa = null;
				foreach(IAction a in m_alarm.Actions )
				{
                    if (a is BringToFrontAction btfa)
                    {
                        bfa = btfa as BringToFrontAction;
						break;
					}
				}
				m_alarm.RemoveAction(bfa);
				bfa = value as BringToFrontAction;
				if(bfa != null)
					m_alarm.AddAction(bfa);
				this.OnItemChanged();
			}
		}


		#region Grid Implementation
		/// <summary>
		/// Returns 0 for every object, so all items compare as equal.
		/// </summary>
		public override int CompareTo(object obj)
		{
			return 0;
		}

		#region Cell Editing


		/// <summary>
		/// Opens the sound dialog seeded with the cell's current action. On OK the result goes into
		/// the cell and then into the column editor, under the flag. On cancel the cell keeps its
		/// value. The column key "SoundAction" must match the grid's column name.
		/// </summary>
		private static void checkControlEdit_ButtonPressed(Cell cell)
		{
			SoundAction val = null;
			if(cell.Value != null)
				val = cell.Value as SoundAction;

			using(AlarmSoundConfiguration asConfiguration = new AlarmSoundConfiguration(val))
			if(asConfiguration.ShowDialog() == DialogResult.OK)
			{
				cell.Value = asConfiguration.SoundAction;
				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}
		}
		/// <summary>
		/// The return value is the checked state the editor should take. When the user checks the
		/// box, the dialog opens, and cancelling it returns false so the box stays unchecked.
		/// Unchecking, and changes made while the flag is set, pass newValue through and leave the
		/// cell value as it is.
		/// </summary>
		private static bool checkControlEdit_CheckedChanged(Cell cell, bool newValue)
		{
			bool bReturn = newValue;
			if(newValue == true && m_bIsSettingEditorValue == false && cell != null)
			{
				SoundAction val = null;
				if(cell.Value != null)
					val = cell.Value as SoundAction;

				using(AlarmSoundConfiguration asConfiguration = new AlarmSoundConfiguration(val))
				if(DialogResult.OK == asConfiguration.ShowDialog())
				{
					cell.Value = asConfiguration.SoundAction;
					m_bIsSettingEditorValue = true;
					cell.ParentGrid.Columns["SoundAction"].CellEditor.SetControlValue(cell.Value, null);
					m_bIsSettingEditorValue = false;
				}
				else
				{
					bReturn = false;
				}

			}
			return bReturn;
		}


		private static void notificationCheckControlEdit_ButtonPressed(Cell cell)
		{
			NotificationAction val = null;
			if(cell.Value != null)
				val = cell.Value as NotificationAction;

			// Climbs Parent links, and moves from a parentless Form to its Owner, until neither
			// exists. c ends at the outermost control, and parentForm is the first Form met. For
			// example, with grid in panel in AlarmConfiguration owned by a main form, parentForm
			// is the AlarmConfiguration and c is the main form.
			Control c = cell.GridControl as Control;
			Control f = null;
			Form parentForm = null;
			do
			{
				f = null;
				if(c.Parent != null)
					f = c.Parent;
				else if(c is Form && (c as Form).Owner != null)
					f = (c as Form).Owner;

				if(c is Form && parentForm == null)
					parentForm = c as Form;

				if(f != null)
					c = f;
			}
			while(f != null);

			// This is null unless the first form reached is an AlarmConfiguration. Its
			// VariableType and ValueMappings are read on the next line.
			AlarmConfiguration alarmConfig = parentForm as AlarmConfiguration;
			// The owner passed in is the outermost control cast to Form. The device ID comes from
			// the row's "DeviceID" cell and must unbox as a Guid.
			using(AlarmNotificationConfiguration notificationConfiguration = new AlarmNotificationConfiguration((Form)c, val, alarmConfig.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, alarmConfig.ValueMappings))
			if(notificationConfiguration.ShowDialog() == DialogResult.OK)
			{
				cell.Value = notificationConfiguration.NotificationAction;
				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}

		}
		/// <summary>
		/// Uses the same ancestor walk and dialog as the button handler. A cancelled dialog returns
		/// false so the check is refused.
		/// </summary>
		private static bool notificationCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
		{
			bool bReturn = newValue;
			if(newValue == true && m_bIsSettingEditorValue == false && cell != null)
			{
				NotificationAction val = null;
				if(cell.Value != null)
					val = cell.Value as NotificationAction;

				Control c = cell.GridControl as Control;
				Control f = null;
				Form parentForm = null;
				do
				{
					f = null;
					if(c.Parent != null)
						f = c.Parent;
					else if(c is Form && (c as Form).Owner != null)
						f = (c as Form).Owner;

					if(c is Form && parentForm == null)
						parentForm = c as Form;

					if(f != null)
						c = f;
				}
				while(f != null);

				AlarmConfiguration alarmConfig = parentForm as AlarmConfiguration;
				using(AlarmNotificationConfiguration notificationConfiguration = new AlarmNotificationConfiguration((Form)c, val, alarmConfig.VariableType, (Guid)cell.ParentRow.Cells["DeviceID"].Value, alarmConfig.ValueMappings))
				if(DialogResult.OK == notificationConfiguration.ShowDialog())
				{
					cell.Value = notificationConfiguration.NotificationAction;
					m_bIsSettingEditorValue = true;
					cell.ParentGrid.Columns["NotificationAction"].CellEditor.SetControlValue(cell.Value, null);
					m_bIsSettingEditorValue = false;
				}
				else
				{
					bReturn = false;
				}
			}
			return bReturn;
		}

		/// <summary>
		/// No dialog here: checking the box at once stores a new BringToFrontAction built from the
		/// outermost form, the static monitor and the row's device ID. Unchecking returns false
		/// without changing the cell.
		/// </summary>
		private static bool bringToFrontCheckControlEdit_CheckedChanged(Cell cell, bool newValue)
		{
			bool bReturn = newValue;
			if(newValue == true && m_bIsSettingEditorValue == false && cell != null)
			{
				BringToFrontAction val = null;
				if(cell.Value != null)
					val = cell.Value as BringToFrontAction;

				Control c = cell.GridControl as Control;
				Control f = null;
				do
				{
					f = null;
					if(c.Parent != null)
						f = c.Parent;
					else if(c is Form && (c as Form).Owner != null)
						f = (c as Form).Owner;

					if(f != null)
						c = f;
				}
				while(f != null);

				cell.Value = new BringToFrontAction((Form)c, m_monitor, (Guid)cell.ParentRow.Cells["DeviceID"].Value);
				m_bIsSettingEditorValue = true;
				cell.ParentGrid.Columns["BringToFrontAction"].CellEditor.SetControlValue(cell.Value, null);
				m_bIsSettingEditorValue = false;
			}
			return bReturn;
		}
		#endregion

		#region Equality
		/// <summary>
		/// Two items are equal when both are AdherenceGridAlarmItems, the base comparison passes,
		/// their background colours match (DBNull with DBNull, or equal ARGB ints), and their sound
		/// and notification actions match, with null matching only null. Email and bring-to-front
		/// actions are not compared.
		/// </summary>
		public override bool Equals(object obj, bool useDeviceID)
		{
			bool bReturn = obj is AdherenceGridAlarmItem;
			if(obj is AdherenceGridAlarmItem)
			{
				AdherenceGridAlarmItem temp = obj as AdherenceGridAlarmItem;
				bReturn = (bReturn && base.Equals(obj,useDeviceID));
                bReturn = bReturn && Backgroundcolor.Equals(temp.Backgroundcolor);

                if (this.SoundAction != null)
                {
                    bReturn = bReturn && this.SoundAction.Equals(temp.SoundAction);
                }
                else
                {
                    bReturn = bReturn && temp.SoundAction == null;
                }

                if (this.NotificationAction != null)
                {
                    bReturn = bReturn && this.NotificationAction.Equals(temp.NotificationAction);
                }
                else
                {
                    bReturn = bReturn && temp.NotificationAction == null;
                }
			}
			return bReturn;
		}
		/// <summary>
		/// Delegates to the base hash, which ignores the action fields that Equals compares here.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion

		#region Creating
		/// <summary>
		/// Builds the copy from the same DeviceID and the result of m_alarm.Clone(). The static
		/// editor controls are shared, so there is nothing to copy for them.
		/// </summary>
		public override object Clone()
		{
			return new AdherenceGridAlarmItem(this.DeviceID,this.m_alarm.Clone() as Alarm);
		}

		#endregion
		#endregion
	}


	/// <summary>
	/// A collection of AdherenceGridAlarmItems
	/// </summary>
	public  class AdherenceGridAlarmItemCollection :ConditionLessAlarmItemCollection
	{
		/// <summary>
		/// Reads use an 'as' cast, so an entry of another type comes back as null. Each assignment
		/// replaces the entry and then calls refilterList.
		/// </summary>
		public AdherenceGridAlarmItem this[int index]
		{
			get { return this.InnerList[index] as AdherenceGridAlarmItem; }
			set {this.InnerList[index] = value; refilterList();}
		}
	}
}
