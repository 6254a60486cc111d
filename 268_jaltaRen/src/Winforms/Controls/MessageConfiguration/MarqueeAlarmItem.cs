/*
 * Lets an editor read and write one alarm's marquee colours and threshold settings as loosely
 * typed values, working on the `m_alarm` held by the base class. The colour properties find the
 * first `MarqueeColourAction` in the alarm's actions. They map `Color.Empty` to and from
 * `DBNull.Value`, and any other colour to and from its ARGB integer. The bound and variable-name
 * setters take a condition item out of the alarm's first condition, change it, add it back and
 * then call `OnItemChanged`. `StateMarqueeAlarmItem` looks items up by `PropertyToEvaluate`
 * instead, and turns a state name from the AlarmStrings resource into a one-element list of
 * `sbyte` `MasterState` values and back. The two colour controls are static, so every item shares
 * them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using jaltaRen.Alarms.Common;
using jaltaRen.Alarms.Client;

using jaltaRen.WinForms.CustomControls;


namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
	public class MarqueeAlarmItem : ThresholdAlarmItem
	{
		//instance variables
		protected static CheckColourControl m_checkColourEdit = new CheckColourControl();
		protected static CheckColourControl m_checkColourViewer = new CheckColourControl();
		protected static bool m_bIsSettingEditorValue = false;

		public static CheckColourControl ColourEditor
		{
			get
			{
				return m_checkColourEdit;
			}
		}

		public static CheckColourControl ColourViewer
		{
			get
			{
				return m_checkColourViewer;
			}
		}

		/// <summary>
		/// The alarm must hold a `MarqueeColourAction`; if none is found, `sta` stays null and both
		/// accessors throw. Colours pass as boxed ARGB ints, so `Color.Red` reads back as -65536.
		/// An unset colour reads back as `DBNull.Value`, which suits a data-bound grid cell.
		/// </summary>
		public virtual object VariableColour 
		{
			get
			{
				MarqueeColourAction sta = null;
				foreach(IAction action in m_alarm.Actions)
					if(action is MarqueeColourAction)
					{
						sta = action as MarqueeColourAction;
						break;
					}

				object fooO = null;
				// Only `Color.Empty` itself maps to `DBNull`; a colour built with `FromArgb(0)` is
				// not equal to `Color.Empty` and reads back as 0.
				if(sta.VariableColor == Color.Empty)
				{
					fooO = DBNull.Value;
				}
				else
				{
					fooO = sta.VariableColor.ToArgb();
				}

				return fooO;
			}
			set
			{
				MarqueeColourAction sta = null;
				foreach(IAction action in m_alarm.Actions)
					if(action is MarqueeColourAction)
					{
						sta = action as MarqueeColourAction;
						break;
					}

				// A null value throws here, so callers clear the colour with `DBNull.Value`;
				// anything else must convert with `Convert.ToInt32`, such as a boxed int or a
				// numeric string.
				if(value.Equals(DBNull.Value))
					sta.VariableColor = Color.Empty;
				else
				{
					sta.VariableColor = Color.FromArgb(Convert.ToInt32(value));
				}

				OnItemChanged();
			}
		}


		/// <summary>
		/// Follows the same lookup and `DBNull`/ARGB mapping as `VariableColour`, but for the
		/// message colour of the same action.
		/// </summary>
		public virtual object MessageColour 
		{
			get
			{
				MarqueeColourAction sta = null;
				foreach(IAction action in m_alarm.Actions)
					if(action is MarqueeColourAction)
					{
						sta = action as MarqueeColourAction;
						break;
					}

				object fooO = null;
				if(sta.MessageColor == Color.Empty)
					fooO = DBNull.Value;
				else
				{
					fooO = sta.MessageColor.ToArgb();
				}

				return fooO;
			}
			set
			{
				MarqueeColourAction sta = null;
				foreach(IAction action in m_alarm.Actions)
					if(action is MarqueeColourAction)
					{
						sta = action as MarqueeColourAction;
						break;
					}

				if(value.Equals(DBNull.Value))
					sta.MessageColor = Color.Empty;
				else
				{
					sta.MessageColor = Color.FromArgb(Convert.ToInt32(value));
				}

				OnItemChanged();
			}
		}

		public MarqueeAlarmItem(Alarm alarm) : base(alarm)
		{
		}

		/// <summary>
		/// Reads and writes the monitored property of the first item of the first condition; an
		/// alarm with no condition or no item throws.
		/// </summary>
		public override string PerformanceVariableName 
		{
			get
			{
				Condition condition = m_alarm.Conditions[0];
				IConditionItem ci = condition.ConditionItems[0];
				return ci.PropertyToEvaluate;
			}
			set
			{
				Condition condition = m_alarm.Conditions[0];
				IConditionItem ci = condition.ConditionItems[0];

				// The item is removed, edited and re-added rather than edited in place. The
				// getters read `ConditionItems[0]`, so a change to how `AddConditionItem` orders
				// items would change which item they see.
				condition.RemoveConditionItem(ci);
				ci.PropertyToEvaluate = value;
				condition.AddConditionItem(ci);

				OnItemChanged();
			}
		}

		/// <summary>
		/// The first condition item must be a `BoundedConditionItem`; otherwise the `as` cast gives
		/// null and both accessors throw.
		/// </summary>
		public override object LowerBound 
		{
			get
			{
				Condition condition = m_alarm.Conditions[0];
				IConditionItem ci = condition.ConditionItems[0];

				BoundedConditionItem bci = ci as BoundedConditionItem;
				
				return bci.LowerValue;
			}
			set
			{
				Condition condition = m_alarm.Conditions[0];
				IConditionItem ci = condition.ConditionItems[0];

				condition.RemoveConditionItem(ci);
				BoundedConditionItem bci = ci as BoundedConditionItem;
				bci.LowerValue = value;
				condition.AddConditionItem(bci);

				OnItemChanged();
			}
		}

		public override object UpperBound 
		{
			get
			{
				Condition condition = m_alarm.Conditions[0];
				IConditionItem ci = condition.ConditionItems[0];

				BoundedConditionItem bci = ci as BoundedConditionItem;

				return bci.UpperValue;
			}
			set
			{
				Condition condition = m_alarm.Conditions[0];
				IConditionItem ci = condition.ConditionItems[0];

				condition.RemoveConditionItem(ci);
				BoundedConditionItem bci = ci as BoundedConditionItem;
				bci.UpperValue = value;
				condition.AddConditionItem(bci);

				OnItemChanged();
			}
		}
		
		/// <summary>
		/// Items sort by lower bound only. Bounds 5 and 10 give a negative result. The result is 0
		/// when `obj` is not a `MarqueeAlarmItem` or this bound is not `IComparable`. Boxed bounds
		/// of different types, such as int and double, make `Int32.CompareTo(object)` throw
		/// `ArgumentException`.
		/// </summary>
		public override int CompareTo(object obj)
		{
			int retVal = 0;
			if(obj is MarqueeAlarmItem)
			{
				MarqueeAlarmItem ala = obj as MarqueeAlarmItem;
				if(this.LowerBound is IComparable)
				{
					IComparable comp = this.LowerBound as IComparable;
					retVal = comp.CompareTo(ala.LowerBound);
				}
			}

			return retVal;
		}

		/// <summary>
		/// The new item wraps whatever `Alarm.Clone` returns, so edits to the copy reach the
		/// original only as far as that clone shares objects.
		/// </summary>
		public override object Clone()
		{
			//get the alarm value out and clone and pass the cloned alarm into the new alarm
			return new MarqueeAlarmItem(m_alarm.Clone() as Alarm);
		}
	}

	/// <summary>
	/// Re-reads the inherited properties for state alarms. The variable name becomes the state
	/// chosen in the "EventState" list item, and the bounds become those of the "TimeInState"
	/// bounded item, both in the first condition.
	/// </summary>
	public class StateMarqueeAlarmItem : MarqueeAlarmItem
	{
		public StateMarqueeAlarmItem(Alarm alarm) : base(alarm)
		{
		}

		// Overrides of ThresholdAlarmItem

		// specific to the DuringState
		public override string PerformanceVariableName 
		{
			// Gives an empty string when no "EventState" item exists or its list is empty; if
			// several items match, the last one wins.
			get
			{
				string fooS = string.Empty; 

				Condition condition = m_alarm.Conditions[0];
				foreach (IConditionItem ci in condition.ConditionItems)
				{
					if (ci.PropertyToEvaluate.Equals("EventState"))
					{
						ListConditionItem lci = ci as ListConditionItem;
						fooS = this.getStringFromStateList(lci.ValueList);
					}
				}

				return fooS;
			}
			// Any matching list is replaced by the parsed state. A name that matches no resource
			// string leaves the list empty. `OnItemChanged` fires even when no item matched.
			set
			{
				// value comes in as string and needs to be parsed to the proper state
				// condition bean
				Condition condition = m_alarm.Conditions[0];
				foreach(IConditionItem ci in condition.ConditionItems)
				{
					if(ci.PropertyToEvaluate.Equals("EventState"))
					{
						condition.RemoveConditionItem(ci);
						ListConditionItem lci = ci as ListConditionItem;
						lci.ValueList.Clear();
						lci.ValueList.AddRange(getStateListFromString(value));
						condition.AddConditionItem(lci);
					}
				}

				OnItemChanged();
			}
		}

		// specific to the AfterDuration in DuringState
		public override object LowerBound 
		{
			// Gives null when the first condition has no "TimeInState" item; that item must be a
			// `BoundedConditionItem` or the cast gives null and reading it throws.
			get
			{
				Object lower = null;
				Condition condition = m_alarm.Conditions[0];
				foreach(IConditionItem ci in condition.ConditionItems)
				{
					if(ci.PropertyToEvaluate.Equals("TimeInState"))
					{
						BoundedConditionItem bci = ci as BoundedConditionItem;
						lower = bci.LowerValue;
					}
				}
				return lower;
			}
			// Writes the value into every "TimeInState" item using the same remove, edit and
			// re-add pattern as the base class.
			set
			{
				Condition condition = m_alarm.Conditions[0];
				foreach(IConditionItem ci in condition.ConditionItems)
				{
					if(ci.PropertyToEvaluate.Equals("TimeInState"))
					{
						condition.RemoveConditionItem(ci);
						BoundedConditionItem bci = ci as BoundedConditionItem;
						bci.LowerValue = value;
						condition.AddConditionItem(bci);
					}
				}
				
				this.OnItemChanged();
			}
		}

		/// <summary>
		/// Works like `LowerBound` but for the upper value of the "TimeInState" item, giving null
		/// when none exists.
		/// </summary>
		public override object UpperBound 
		{
			get
			{
				Object upper = null;
				Condition condition = m_alarm.Conditions[0];
				foreach(IConditionItem ci in condition.ConditionItems)
				{
					if(ci.PropertyToEvaluate.Equals("TimeInState"))
					{
						BoundedConditionItem bci = ci as BoundedConditionItem;
						upper = bci.UpperValue;
					}
				}
				return upper;
			}
			set
			{
				Condition condition = m_alarm.Conditions[0];
				foreach(IConditionItem ci in condition.ConditionItems)
				{
					if(ci.PropertyToEvaluate.Equals("TimeInState"))
					{
						condition.RemoveConditionItem(ci);
						BoundedConditionItem bci = ci as BoundedConditionItem;
						bci.UpperValue = value;
						condition.AddConditionItem(bci);
					}
				}
				
				this.OnItemChanged();
			}
		}

		/// <summary>
		/// Overrides the base `Clone` so the copy keeps the state-specific property meanings.
		/// </summary>
		public override object Clone()
		{
			//get the alarm value out and clone and pass the cloned alarm into the new alarm
			return new StateMarqueeAlarmItem(m_alarm.Clone() as Alarm);
		}

		/// <summary>
		/// Only the first element of the list is shown. An empty list, or a state outside the cases
		/// below, gives an empty string. Each element must be a boxed `sbyte`, since unboxing
		/// another numeric type throws `InvalidCastException`.
		/// </summary>
		private string getStringFromStateList(ArrayList stateList)
		{
			string fooS = string.Empty;

			// The resources are looked up in the assembly of the runtime type, under a fixed base
			// name, using the current UI culture.
			ResourceManager rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Controls.MessageConfiguration.AlarmStrings",
				this.GetType().Assembly);
			if(stateList.Count == 0)
				return fooS;
			switch((sbyte)stateList[0])
			{
				case (sbyte)MasterState.AUX_WORK:
					fooS = rm.GetString("State3");
					break;
				case (sbyte)MasterState.AVAIL:
					fooS = rm.GetString("State4");
					break;
				case (sbyte)MasterState.ACW:
					fooS = rm.GetString("State2");
					break;
				case (sbyte)MasterState.DND_OFF:
					fooS = rm.GetString("State14");
					break;
				case (sbyte)MasterState.EMERG_AUX_WORK:
					fooS = rm.GetString("State5");
					break;
				case (sbyte)MasterState.EMERG_ACW:
					fooS = rm.GetString("State6");
					break;
				case (sbyte)MasterState.EMERG_AVAIL:
					fooS = rm.GetString("State7");
					break;
				case (sbyte)MasterState.EMERG_DND:
					fooS = rm.GetString("State8");
					break;
				case (sbyte)MasterState.EMERG_HOTELING_AVAIL:
					fooS = rm.GetString("State12");
					break;
				case (sbyte)MasterState.EMERG_HOTELING_UNAVAIL:
					fooS = rm.GetString("State11");
					break;
				case (sbyte)MasterState.EMERG_NOT_COMPLETED:
					fooS = rm.GetString("State13");
					break;
				case (sbyte)MasterState.HOTELING_AVAIL:
					fooS = rm.GetString("State10");
					break;
				case (sbyte)MasterState.HOTELING_UNAVAIL:
					fooS = rm.GetString("State9");
					break;
				case (sbyte)MasterState.LOGGED_IN:
					fooS = rm.GetString("State0");
					break;
				case (sbyte)MasterState.LOGGED_OUT:
					fooS = rm.GetString("State1");
					break;
			}

			rm = null;

			return fooS;
		}

		/// <summary>
		/// Inverse of `getStringFromStateList`: the input is compared exactly and case-sensitively
		/// against each localized state string. The result holds at most one state, and a null
		/// input throws. For example, input equal to the "State4" resource string gives a list
		/// holding `(sbyte)MasterState.AVAIL`.
		/// </summary>
		private ArrayList getStateListFromString(string input)
		{
			ArrayList alOut = new ArrayList();

			ResourceManager rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Controls.MessageConfiguration.AlarmStrings",
				this.GetType().Assembly);

			if(input.Equals(rm.GetString("State3")))
				alOut.Add((sbyte)MasterState.AUX_WORK);
			else if(input.Equals(rm.GetString("State4")))
				alOut.Add((sbyte)MasterState.AVAIL);
			else if(input.Equals(rm.GetString("State2")))
				alOut.Add((sbyte)MasterState.ACW);
			else if(input.Equals(rm.GetString("State14")))
				alOut.Add((sbyte)MasterState.DND_OFF);
			else if(input.Equals(rm.GetString("State5")))
				alOut.Add((sbyte)MasterState.EMERG_AUX_WORK);
			else if(input.Equals(rm.GetString("State6")))
				alOut.Add((sbyte)MasterState.EMERG_ACW);
			else if(input.Equals(rm.GetString("State7")))
				alOut.Add((sbyte)MasterState.EMERG_AVAIL);
			else if(input.Equals(rm.GetString("State8")))
				alOut.Add((sbyte)MasterState.EMERG_DND);
			else if(input.Equals(rm.GetString("State12")))
				alOut.Add((sbyte)MasterState.EMERG_HOTELING_AVAIL);
			else if(input.Equals(rm.GetString("State11")))
				alOut.Add((sbyte)MasterState.EMERG_HOTELING_UNAVAIL);
			else if(input.Equals(rm.GetString("State13")))
				alOut.Add((sbyte)MasterState.EMERG_NOT_COMPLETED);
			else if(input.Equals(rm.GetString("State10")))
				alOut.Add((sbyte)MasterState.HOTELING_AVAIL);
			else if(input.Equals(rm.GetString("State9")))
				alOut.Add((sbyte)MasterState.HOTELING_UNAVAIL);
			else if(input.Equals(rm.GetString("State0")))
				alOut.Add((sbyte)MasterState.LOGGED_IN);
			else if(input.Equals(rm.GetString("State1")))
				alOut.Add((sbyte)MasterState.LOGGED_OUT);

			rm = null;

			return alOut;
		}
	}
}
