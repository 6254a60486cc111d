/*
 * Lets a card monitor's user configure alarms through an AlarmConfiguration dialog and applies the
 * chosen alarms to the monitor's Xceed grid. SetupAlarmItems builds the dialog data from subclass
 * hooks, a catalogue of performance variables with template alarms, and the monitor's current
 * alarms turned back into alarm items. When the user confirms, every running alarm is undone and
 * removed from mParent.Alarms. Each confirmed item whose device row exists, or whose scope is the
 * entire monitor, is then stored and evaluated. mParent.Alarms is the shared state: it maps a
 * device Guid, or Guid.Empty for monitor-wide alarms, to an AlarmCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Resources;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Configuration.Properties;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Common;
using jaltaRen.WinForms.CustomControls;
using Xceed.Grid;
using Xceed.Utils.Collections;
using jaltaRen.WinForms.Controls;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using Xceed.Grid.Interactivity;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using ResourceManager = System.Resources.ResourceManager;

namespace jaltaRen.WinForms.Monitors.Alarms.Helpers
{
	public abstract class ACardAlarmHelper
	{
		/// <summary>
		/// Property names used by condition items; each is read back from a row through
		/// mParent.GetPropertyValue when an alarm is evaluated.
		/// </summary>
		private const string cName = "Name";
		private const string cPkey = "Pkey";
		protected const string cEventState = "EventState";
		private const string cTimeInState = "TimeInState";
		private const string cIsSecondary = "IsSecondary";
		public const string cCurrentOutOfAdherenceTime = "CurrentOutOfAdherenceTime";
		private const string cTollFraud = "IsTollFraud";


		private readonly CustomXceedGrid mAlarmGrid;
		private readonly ACardMonitorBase mParent;
		protected readonly ResourceManager mResourceManager;
		private readonly IList<string> mStringFields;
		protected readonly IList<string> mBoundedItemFields;
		private static readonly ResourceManager mResources = global::jaltaRen.Configuration.Properties.Resources.ResourceManager;
		/// <summary>
		/// Text of the MakeBusyCode field type; a condition item on this property is what marks an
		/// alarm as a make-busy reason code alarm.
		/// </summary>
		protected static readonly string cMakeBusyCode = CardFieldControl.EFieldType.MakeBusyCode.ToString();
		private static readonly string cCallerName = CardFieldControl.EFieldType.CallerName.ToString();
		private static readonly string cCallerNumber = CardFieldControl.EFieldType.CallerPhoneNumber.ToString();
		private static readonly string cDNIS = CardFieldControl.EFieldType.DNIS.ToString();
		private static readonly string cCollectedDigits = CardFieldControl.EFieldType.CollectedDigits.ToString();
		private static readonly string cCallCost = CardFieldControl.EFieldType.CallCost.ToString();

		protected ACardAlarmHelper(ResourceManager aResourceManager, ACardMonitorBase aParent, CustomXceedGrid aAlarmGrid)
		{
			mResourceManager = aResourceManager;
			mParent = aParent;
			mAlarmGrid = aAlarmGrid;
			// Fields checked by IsStringField; they share the VisualQ item collection in
			// PerformanceVariables.
			mStringFields = new List<string> { cCallerName, cCallerNumber, cDNIS, cCollectedDigits };
			// Properties whose bounded alarms become plain MonitorAlarmItems in
			// CreateAlarmItemFrom instead of falling through to the later shape checks.
			mBoundedItemFields = new List<string> { cCurrentOutOfAdherenceTime, cCallCost };
		}

		/// <summary>
		/// Read when each colour action is created; SetupAction also copies it onto actions whose
		/// provider is still null.
		/// </summary>
		public IPositionProvider PositionProvider { get; set; }

		/// <summary>
		/// Subclass hooks that supply the device list, value mappings and variable type placed into
		/// the dialog data.
		/// </summary>
		protected abstract DeviceIDItem[] DeviceItems();
		protected abstract VariableValueMappings ValueMappings();
		protected abstract eVARIABLE_TYPE VariableType();

		/// <summary>
		/// Opens the alarm dialog owned by the parent control; on Cancel the existing alarms stay
		/// untouched.
		/// </summary>
		public void SetupAlarmItems()
		{
			// Set before the dialog data is built, so it is in place while the dialog and its
			// items are created.
			MonitorAlarmItem.CurrentMonitor = mParent;
			using (AlarmConfiguration alarmConfig = AlarmConfiguration())
			{
				if (alarmConfig.ShowDialog(mParent.GetControl()) == System.Windows.Forms.DialogResult.OK)
				{
					// Old alarms must be undone before the new ones run; the dialog items already
					// include the current alarms via MonitorItemCollection, so nothing kept is
					// lost.
					RemoveRunningAlarms();
					PerformActions(alarmConfig);
				}
			}
		}

		public bool IsStringField(string aFieldName)
		{
			return mStringFields.Contains(aFieldName);
		}

		/// <summary>
		/// Builds the catalogue of variables the dialog offers, pairing each display name and
		/// internal name with a value type, a template alarm and an item collection. The same
		/// template instance is passed to every variable of a kind, e.g. one timeAlarm for Idle,
		/// ACD, DND and the rest.
		/// </summary>
		protected virtual PerformanceVariable[] PerformanceVariables()
		{
			Alarm timeAlarm = TimeAlarmTemplate();
			Alarm constantTimeAlarm = StateOnlyAlarmTemplate();
			Alarm mkBusyAlarm = MakBusyAlarmTemplate();

			var monitorItemCollection = new MonitorAlarmItemCollection();
			var mkBusyReasonCodeItemCollection = new ReasonCodeMonitorAlarmItemCollection();

			// Unknown and Logged Off use the state-only template, whose time bound is a
			// ConstantBoundedConditionItem; the others use the bounded time template.
			List<PerformanceVariable> monitorPerformanceVariables = new List<PerformanceVariable>
			                                                        	{
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Unknown"), "Unknown", typeof(TimeSpan), constantTimeAlarm, false, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Logged Off"), "Logged Off", typeof(TimeSpan), constantTimeAlarm, false, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Idle"), "Idle", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Logged In Not Present"), "Logged In Not Present", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.ACD"), "ACD", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.ACD Hold"), "ACD Hold", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Non ACD"), "Non ACD", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Non ACD Hold"), "Non ACD Hold", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Outbound"), "Outbound", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Outbound Hold"), "Outbound Hold", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.DND"), "DND", typeof(TimeSpan), timeAlarm, true, monitorItemCollection),
			                                                        		new PerformanceVariable(mResourceManager.GetString("Variable.Work Timer"), "Work Timer", typeof(TimeSpan), timeAlarm, true, monitorItemCollection)
			                                                        	};

			Alarm constantAlarm = ConstantTemplate();
			var visualQItemCollection = new VisualQAlarmItemCollection();

			monitorPerformanceVariables.Add(
					new PerformanceVariable(mResourceManager.GetString("Variable.Make Busy"), "Make Busy", typeof(TimeSpan), timeAlarm, true, monitorItemCollection));



			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.System Make Busy"), "System Make Busy", typeof(TimeSpan), timeAlarm, true, monitorItemCollection));

			ApplicationData applicationData = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
			// Reason code rows whose Reporting equals this overload code get no variable of their
			// own.
			const string overloadMKBCode = "-4";
			IEnumerable<ApplicationData.tblConfig_MakeBusyReasonCodeRow> mkbReasonsWithoutOverload = applicationData.tblConfig_MakeBusyReasonCode.Where(code => !String.Equals(code.Reporting, overloadMKBCode));
			// Adds one variable per remaining reason code row. A row named "Lunch" gives the
			// internal name "Make Busy Reason Code - Lunch" and a display name built from the
			// resource text plus the translated row name.
			monitorPerformanceVariables
					.AddRange(mkbReasonsWithoutOverload
					          		.Cast<ApplicationData.tblConfig_MakeBusyReasonCodeRow>()
					          		.Select(mkBusyRow => new PerformanceVariable(
					          		                     	string.Format("{0} - {1}", mResourceManager.GetString("Variable.Make Busy Reason Code"), ResourceUtil.GetTranslatedString(mResources, mkBusyRow.Name)),
					          		                     	string.Format("Make Busy Reason Code - {0}", mkBusyRow.Name),
					          		                     	typeof(TimeSpan),
					          		                     	mkBusyAlarm,
					          		                     	true,
					          		                     	mkBusyReasonCodeItemCollection)));

			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.Ringing"), "Ringing", typeof(TimeSpan), timeAlarm, true, monitorItemCollection));
			
			// The secondary-state variable is offered only on resilient monitors.
			if (mParent.IsResilient)
			{
				monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.IsSecondary"), cIsSecondary, typeof(bool), BooleanAlarmTemplate(cIsSecondary), false,new ConditionLessAlarmItemCollection()));
			}
			
			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.CallerName"), cCallerName, typeof(string), constantAlarm, true, visualQItemCollection));
			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.CallerNumber"), cCallerNumber, typeof(string), constantAlarm, true, visualQItemCollection));
			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.DNIS"), cDNIS, typeof(String), constantAlarm, true, visualQItemCollection));
			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("Variable.CollectedDigits"), cCollectedDigits, typeof(String), constantAlarm, true, visualQItemCollection));

			// The out-of-adherence variable exists only for the two employee-state monitor types,
			// and its template bounds CurrentOutOfAdherenceTime, not TimeInState.
			if (mParent is Monitor_EmployeeStateByPosition || mParent is Monitor_EmployeeStateByTime)
			{
				monitorPerformanceVariables.Add(new PerformanceVariable(Strings.OutOfAdherence, cCurrentOutOfAdherenceTime, typeof(TimeSpan), StatelessTimeAlarmTemplate(), true, monitorItemCollection));
			}

			// Call cost is a decimal bounded from zero to 1,000,000,000; toll fraud is a boolean
			// list alarm like IsSecondary.
			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("CallCost"), cCallCost, typeof(decimal), CostAlarmTemplate(), true, monitorItemCollection));
			monitorPerformanceVariables.Add(new PerformanceVariable(mResourceManager.GetString("TollFraud"), cTollFraud, typeof(bool), BooleanAlarmTemplate(cTollFraud), false, new ConditionLessAlarmItemCollection()));

			return monitorPerformanceVariables.ToArray();
		}

		/// <summary>
		/// Turns a stored alarm back into the item type the dialog expects, choosing by the shape
		/// of its first condition. One list item gives a VisualQ item for string fields or a
		/// condition-less item otherwise; one bounded item (cost, out of adherence) gives a
		/// MonitorAlarmItem; three items (the make-busy template) give a reason code item; anything
		/// else, such as the two-item time and state templates, gives a StateMonitorAlarmItem.
		/// </summary>
		protected virtual AlarmItem CreateMonitorAlarmItemFrom(Guid aDeviceID, Alarm aAlarm)
		{
			AlarmItem newItem = null;

			// The item wraps a clone, so edits in the dialog do not change the alarm stored in
			// mParent.Alarms.
			Alarm alarmClone = (Alarm)aAlarm.Clone();
			IConditionItem[] conditionItems = aAlarm.Conditions[0].ConditionItems;
			if (conditionItems.Length == 1 && conditionItems[0] is ListConditionItem)
			{
				// IsStringField matches the alarm name, which CreateAlarmItemFrom sets from the
				// variable's ActualName.
				if (IsStringField(aAlarm.AlarmName))
				{
					newItem = new VisualQAlarmItem(aDeviceID, alarmClone);
				}
				else
				{
					newItem = new ConditionLessAlarmItem(aDeviceID, alarmClone);
				}
			}
			else if (conditionItems.Length == 1 && conditionItems[0] is BoundedConditionItem)
			{
				newItem = new MonitorAlarmItem(aDeviceID, alarmClone);
			}
			else if (conditionItems.Length == 3)
			{
				// Only the item on the make-busy code property triggers the reason code item; its
				// first listed value becomes the item's Code.
				foreach (IConditionItem lItem in conditionItems)
				{
					if (lItem.PropertyToEvaluate == cMakeBusyCode)
					{
						newItem = new ReasonCodeMonitorAlarmItem(aDeviceID, alarmClone);
						if (aAlarm.AlarmName != null)
						{
							(newItem as ReasonCodeMonitorAlarmItem).Name = aAlarm.AlarmName;
							(newItem as ReasonCodeMonitorAlarmItem).Code = (sbyte)((ListConditionItem)lItem).ValueList[0];
							(newItem as ReasonCodeMonitorAlarmItem).PerformanceVariableName = aAlarm.AlarmName;
						}
					}
				}
			}
			else
			{
				newItem = new StateMonitorAlarmItem(aDeviceID, alarmClone);
			}

			// Guid.Empty is the key AlarmCollectionFor uses for monitor-wide alarms, so such
			// alarms are restored with that scope.
			if(aDeviceID == Guid.Empty)
			{
				newItem.Scope = AlarmItemScope.EntireMonitor;
			}

			return newItem;
		}

		/// <summary>
		/// Chooses the item type for an alarm just created in the dialog, checking the variable's
		/// type before the condition shape: bool gives condition-less, string gives VisualQ, a
		/// bounded first item on a field in mBoundedItemFields gives MonitorAlarmItem, three items
		/// give a reason code item, and the rest give StateMonitorAlarmItem.
		/// </summary>
		protected virtual AlarmItem CreateAlarmItemFrom(Alarm aAlarm, Guid aDeviceId, PerformanceVariable aPerformanceVariable)
		{
			AlarmItem newItem = null;

			if (aPerformanceVariable.VariableType == typeof(bool))
			{
				newItem = new ConditionLessAlarmItem(aDeviceId, aAlarm);
			}
			else if (aPerformanceVariable.VariableType == typeof(string))
			{
				newItem = new VisualQAlarmItem(aDeviceId, aAlarm);
			}
			else if (aAlarm.Conditions[0].ConditionItems[0] is BoundedConditionItem && mBoundedItemFields.Contains(((BoundedConditionItem) aAlarm.Conditions[0].ConditionItems[0]).PropertyToEvaluate))
			{
				newItem = new MonitorAlarmItem(aDeviceId, aAlarm);
			}
			else if (aAlarm.Conditions[0].ConditionItems.Length == 3)
			{
				foreach (IConditionItem item in aAlarm.Conditions[0].ConditionItems)
				{
					if (item.PropertyToEvaluate == cMakeBusyCode)
					{
						newItem = new ReasonCodeMonitorAlarmItem(aDeviceId, aAlarm);
						if (aAlarm.AlarmName != null)
						{
							(newItem as ReasonCodeMonitorAlarmItem).Name = aAlarm.AlarmName;
							(newItem as ReasonCodeMonitorAlarmItem).Code = (sbyte)((ListConditionItem)item).ValueList[0];
							(newItem as ReasonCodeMonitorAlarmItem).PerformanceVariableName = aAlarm.AlarmName;
						}
					}
				}
			}
			else
			{
				newItem = new StateMonitorAlarmItem(aDeviceId, aAlarm);
			}

			// The alarm name is overwritten with the variable's ActualName; IsStringField later
			// relies on this name when the alarm is rebuilt.
			newItem.Alarm.AlarmName = aPerformanceVariable.ActualName;
			return newItem;
		}

		/// <summary>
		/// Converts every stored alarm of every device into an item so the dialog opens showing the
		/// current setup.
		/// </summary>
		private AlarmItemCollection MonitorItemCollection()
		{
			var collection = new MonitorAlarmItemCollection();
			foreach (Guid deviceGuid in mParent.Alarms.Keys)
			{
				foreach (Alarm alarm in (AlarmCollection)mParent.Alarms[deviceGuid])
				{
					collection.Add(CreateMonitorAlarmItemFrom(deviceGuid, alarm));
				}
			}
			return collection;
		}

		private void RemoveRunningAlarms()
		{
			// The keys are copied first because entries are removed from mParent.Alarms inside the
			// loop.
			var alarms = new ArrayList(mParent.Alarms.Keys);
			foreach (Guid lGuid in alarms)
			{
				foreach (Alarm lAlarm in (AlarmCollection)mParent.Alarms[lGuid])
				{
					// Monitor-wide alarms changed individual cells, so each non-null cell is
					// undone; device alarms undo their own target.
					if (lGuid.Equals(Guid.Empty))
					{
						OperateOnAllCells(aCell => lAlarm.UnperformActions(aCell));
					}
					else
					{
						lAlarm.UnperformActions();
					}
				}
				mParent.Alarms.Remove(lGuid);
			}
		}

		/// <summary>
		/// Applies the action to every non-null cell in every data row, walking columns by index.
		/// </summary>
		private void OperateOnAllCells(Action<Cell> aAction)
		{
			foreach (DataRow row in mAlarmGrid.DataRows)
			{
				for (int index = 0; index < mAlarmGrid.Columns.Count; index++)
				{
					if (row.Cells[index].Value != null)
					{
						aAction.Invoke(row.Cells[index]);
					}
				}
			}
		}

		/// <summary>
		/// Gathers everything the dialog needs; CreateDefaultMonitorAlarmItem is the callback it
		/// uses for each new alarm.
		/// </summary>
		private AlarmConfiguration AlarmConfiguration()
		{
			var alarmConfigurationData 
				= new AlarmConfigurationData
				  	{
				  		DeviceItems = DeviceItems().ToList(),
				  		PerformanceVariables = PerformanceVariables(),
				  		AlarmCollection = MonitorItemCollection(),
				  		AllowedAlarms = AllowedAlarms(),
				  		AlarmCreateHandler = CreateDefaultMonitorAlarmItem,
				  		ValueMapping = ValueMappings(),
				  		VariableType = VariableType()
				  	};

			// The two flags are passed as they stand to the AlarmConfiguration constructor.
			return new AlarmConfiguration(alarmConfigurationData, true, false);
		}

		/// <summary>
		/// In auditor mode only value, make busy and the two colour actions are allowed; sound,
		/// bring-to-front, email and notification are left out.
		/// </summary>
		private List<AlarmActionType> AllowedAlarms()
		{
			bool isInAuditorMode = IsInAuditorMode();
			
			if(isInAuditorMode)
			{
				return new List<AlarmActionType> { AlarmActionType.Value, AlarmActionType.MakeBusy, AlarmActionType.BackgroundColor, AlarmActionType.ForegroundColor };
			}

			return new List<AlarmActionType>
			       	{
			       		AlarmActionType.Value, AlarmActionType.Sound, AlarmActionType.BringToFront, 
						AlarmActionType.BackgroundColor, AlarmActionType.ForegroundColor, AlarmActionType.Email,
						AlarmActionType.Notification,
						AlarmActionType.MakeBusy
			       	};
		}

		/// <summary>
		/// Template for the string variables: an untargeted condition with an empty value list on
		/// Name, later filled by AddValueToConditionFor.
		/// </summary>
		private Alarm ConstantTemplate()
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(null);
			lCondition.AddConditionItem(new ListConditionItem(cName, new ArrayList(), mParent.GetPropertyValue));

			lAlarm.AddAction(CreateColorAction());
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}

		/// <summary>
		/// Template for boolean variables: alarms when the named field equals true.
		/// </summary>
		private Alarm BooleanAlarmTemplate(string aFieldName)
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(mParent.StateData(0));
			lCondition.AddConditionItem(new ListConditionItem(aFieldName, new ArrayList(new object[] { true }), mParent.GetPropertyValue));

			lAlarm.AddAction(CreateColorAction());
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}

		/// <summary>
		/// Two-item template: time in state bounded from zero to TimeSpan.MaxValue, plus the event
		/// state list from CreateEventStateCondition.
		/// </summary>
		protected Alarm TimeAlarmTemplate()
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(mParent.StateData(0));
			lCondition.AddConditionItem(new BoundedConditionItem(cTimeInState, TimeSpan.Zero, TimeSpan.MaxValue, mParent.GetPropertyValue));
			lCondition.AddConditionItem(CreateEventStateCondition());

			lAlarm.AddAction(CreateColorAction());
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}

		/// <summary>
		/// Three-item variant of the time template with a make-busy code list, starting with the
		/// single value -2; this count of three is what the item factories test for.
		/// </summary>
		private Alarm MakBusyAlarmTemplate()
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(mParent.StateData(0));
			lCondition.AddConditionItem(new BoundedConditionItem(cTimeInState, TimeSpan.Zero, TimeSpan.MaxValue, mParent.GetPropertyValue));
			lCondition.AddConditionItem(CreateEventStateCondition());

			lAlarm.AddAction(CreateColorAction());
			// Only this starting value is set here; it is the first entry that the item factories
			// read as the reason code.
			var lMekBusyCodesList = new ArrayList { -2 };
			lCondition.AddConditionItem(new ListConditionItem(cMakeBusyCode, lMekBusyCodesList, mParent.GetPropertyValue));
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}

		private Alarm CostAlarmTemplate()
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(mParent.StateData(0));
			lCondition.AddConditionItem(new BoundedConditionItem(cCallCost, decimal.Zero, new decimal(1000000000), mParent.GetPropertyValue));

			lAlarm.AddAction(CreateColorAction());
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}

		/// <summary>
		/// Bounds out-of-adherence time only, with no event state item, so IsTimeCondition does not
		/// count it.
		/// </summary>
		private Alarm StatelessTimeAlarmTemplate()
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(mParent.StateData(0));
			lCondition.AddConditionItem(new BoundedConditionItem(cCurrentOutOfAdherenceTime, TimeSpan.Zero, TimeSpan.MaxValue, mParent.GetPropertyValue));

			lAlarm.AddAction(CreateColorAction());
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}
		/// <summary>
		/// Virtual so subclasses can change the states the time templates match; the default lists
		/// only SYNC.
		/// </summary>
		protected virtual ListConditionItem CreateEventStateCondition()
		{
			return new ListConditionItem(cEventState, new ArrayList(new object[] { eAGENT_STATES.SYNC }), mParent.GetPropertyValue);
		}

		/// <summary>
		/// Same shape as the time template, but the constant bounded item is excluded by
		/// IsTimeCondition, so alarms built from it never set ContainsTimeAlarms.
		/// </summary>
		protected Alarm StateOnlyAlarmTemplate()
		{
			Alarm lAlarm = new Alarm();
			Condition lCondition = new Condition(mParent.StateData(0));

			lCondition.AddConditionItem(new ConstantBoundedConditionItem(true, cTimeInState, TimeSpan.Zero, TimeSpan.MaxValue));
			lCondition.AddConditionItem(CreateEventStateCondition());

			lAlarm.AddAction(CreateColorAction());
			lAlarm.AddCondition(lCondition);
			return lAlarm;
		}

		/// <summary>
		/// Colour action keyed on the first state row's Pkey, with empty colours; SetupAction
		/// rebinds the device id later.
		/// </summary>
		private XceedCardColourAction CreateColorAction()
		{
			return new XceedCardColourAction(mParent.StateData(0)[cPkey], mAlarmGrid, PositionProvider, Color.Empty, Color.Empty);
		}

		/// <summary>
		/// Stores and runs only items whose device row exists or whose scope is the entire monitor;
		/// others are dropped. ContainsTimeAlarms ends true if any kept item has a time condition.
		/// </summary>
		private void PerformActions(AlarmConfiguration aAlarmConfig)
		{
			bool hasTimeAlarms = false;
			AlarmItemCollection lAlarmItems = DialogAlarms(aAlarmConfig);

			foreach (AlarmItem lItem in lAlarmItems)
			{
				if (mParent.FindRowBy(lItem.DeviceID) != null || lItem.Scope == AlarmItemScope.EntireMonitor)
				{
					AlarmCollectionFor(lItem).Add(lItem.Alarm);
					// Once a time alarm is found the flag stays true, so later items are not
					// checked.
					if (!hasTimeAlarms)
					{
						hasTimeAlarms = IsTimeAlarm(lItem);
					}
					PerformActions(lItem);
				}
			}
			mParent.ContainsTimeAlarms = hasTimeAlarms;
		}

		private AlarmCollection AlarmCollectionFor(AlarmItem aAlarmItem)
		{
			// Monitor-wide items are filed under Guid.Empty regardless of their own device id; a
			// missing collection is created on first use.
			Guid deviceGuid = (aAlarmItem.Scope == AlarmItemScope.EntireMonitor) ? Guid.Empty : aAlarmItem.DeviceID;

			if (!mParent.Alarms.Contains(deviceGuid))
			{
				mParent.Alarms[deviceGuid] = new AlarmCollection();
			}
			return (AlarmCollection)mParent.Alarms[deviceGuid];
		}

		/// <summary>
		/// Removes every filter item from the dialog's collection before its items are enumerated.
		/// </summary>
		private static AlarmItemCollection DialogAlarms(AlarmConfiguration lAlarmConfig)
		{
			AlarmItemCollection lAlarmItems = lAlarmConfig.Alarms;
			foreach (FilterItem lFilterItem in lAlarmItems.FilterItems)
			{
				lAlarmItems.RemoveFilterItem(lFilterItem);
			}
			return lAlarmItems;
		}

		/// <summary>
		/// True if any condition of the alarm has an item that IsTimeCondition accepts; the loop
		/// stops at the first one.
		/// </summary>
		private static bool IsTimeAlarm(AlarmItem aAlarmItem)
		{
			bool lHasTimeConditions = false;
			foreach (Condition lCondition in aAlarmItem.Alarm.Conditions)
			{
				if (lCondition.ConditionItems.Any(IsTimeCondition))
				{
					lHasTimeConditions = true;
				}
				if (lHasTimeConditions)
				{
					break;
				}
			}
			return lHasTimeConditions;
		}

		/// <summary>
		/// Only a real bounded item on TimeInState counts. An Idle alarm from TimeAlarmTemplate
		/// counts, while an Unknown alarm from StateOnlyAlarmTemplate or an out-of-adherence alarm
		/// does not.
		/// </summary>
		private static bool IsTimeCondition(IConditionItem lConditionItem)
		{
			return lConditionItem is BoundedConditionItem
			       && !(lConditionItem is ConstantBoundedConditionItem)
			       && lConditionItem.PropertyToEvaluate == cTimeInState;
		}

		/// <summary>
		/// A monitor-wide alarm is evaluated against every non-null cell with that cell's value; a
		/// device alarm evaluates against its own target.
		/// </summary>
		private void PerformActions(AlarmItem aAlarmItem)
		{
			if (aAlarmItem.Scope == AlarmItemScope.EntireMonitor)
			{
				OperateOnAllCells(aCell => aAlarmItem.Alarm.EvaluateAndPerform(aCell.Value, aCell, false));
			}
			else
			{
				aAlarmItem.Alarm.EvaluateAndPerform(false);
			}
		}

		/// <summary>
		/// A missing shared property means not in auditor mode; any other value goes through
		/// Convert.ToBoolean.
		/// </summary>
		private bool IsInAuditorMode()
		{
			var auditorModeProperty = mParent.GetSharedProperty("IsInAuditorMode", true);
			
			return auditorModeProperty != null
					? Convert.ToBoolean(auditorModeProperty)
			       	: false;
		}

		/// <summary>
		/// Callback the dialog invokes for a new alarm. aDeviceID must be a boxed Guid. It targets
		/// the first condition at the device's row, resets list values and bounds from the variable
		/// type, binds each action to the device, then picks the item type through
		/// CreateAlarmItemFrom.
		/// </summary>
		private AlarmItem CreateDefaultMonitorAlarmItem(object aDeviceID, Alarm aAlarm, PerformanceVariable aPerformanceVariable)
		{
			Guid lDeviceId = (Guid)aDeviceID;
			aAlarm.Conditions[0].ConditionTarget = mParent.FindRowBy(lDeviceId);
			foreach (Condition lCondition in aAlarm.Conditions)
			{
				foreach (IConditionItem lItem in lCondition.ConditionItems)
				{
					// Any item that is not a list item is cast to BoundedConditionItem.
					if (lItem is ListConditionItem)
					{
						AddValueToConditionFor((ListConditionItem)lItem, aPerformanceVariable);
					}
					else
					{
						SetBoundValuesFrom((BoundedConditionItem)lItem, aPerformanceVariable);
					}
				}
			}

			foreach (IAction lAction in aAlarm.Actions)
			{
				SetupAction(lAction, lDeviceId);
			}

			return CreateAlarmItemFrom(aAlarm, lDeviceId, aPerformanceVariable);
		}

		/// <summary>
		/// Binds the device id on colour, notification and bring-to-front actions; grid and
		/// position provider are filled only when still null, so values already set are kept.
		/// </summary>
		private void SetupAction(IAction aAction, Guid aDeviceID)
		{
			if (aAction is XceedCardColourAction)
			{
				XceedCardColourAction lAction = (XceedCardColourAction)aAction;
				lAction.DeviceID = aDeviceID;

				if ( lAction.PositionProvider == null )
					lAction.PositionProvider = PositionProvider;

				if (lAction.GridControl == null)
				{
					lAction.GridControl = mAlarmGrid;
				}
			}
			else if (aAction is NotificationAction)
			{
				((NotificationAction)aAction).DeviceID = aDeviceID;
			}
			else if (aAction is BringToFrontAction)
			{
				(aAction as BringToFrontAction).DeviceID = aDeviceID;
			}
		}

		/// <summary>
		/// Resets bounds only when IsTypeMatch reports that the item's bounds are of a different
		/// type than the variable. Decimal variables match no branch and keep their bounds.
		/// </summary>
		private static void SetBoundValuesFrom(BoundedConditionItem aBoundedItem, PerformanceVariable aPerformanceVariable)
		{
			if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(int)))
			{
				aBoundedItem.LowerValue = 0;
				aBoundedItem.UpperValue = int.MaxValue;
			}
			else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(TimeSpan)))
			{
				aBoundedItem.LowerValue = TimeSpan.Zero;
				aBoundedItem.UpperValue = TimeSpan.MaxValue;
			}
			else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(float), typeof(bool)))
			{
				// The float range 0 to 1,000,000,000 is used for both float and bool variables.
				aBoundedItem.LowerValue = 0.0f;
				aBoundedItem.UpperValue = 1000000000.0f;
			}
			else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(double)))
			{
				aBoundedItem.LowerValue = 0.0d;
				aBoundedItem.UpperValue = 1000000000.0d;
			}
		}

		/// <summary>
		/// True when the variable's type is one of the given types and differs from the type of the
		/// item's LowerValue. A TimeSpan variable whose item already holds TimeSpan bounds gives
		/// false, so its bounds stay; one whose item holds an int gives true.
		/// </summary>
		private static bool IsTypeMatch(BoundedConditionItem aBoundedItem, PerformanceVariable aPerformanceVariable, params Type[] aTypesToMatch)
		{
			bool lIsOfMatchingType = aTypesToMatch.Aggregate(false, (current, lType) => current || aPerformanceVariable.VariableType == lType);

			return lIsOfMatchingType && !(aPerformanceVariable.VariableType == aBoundedItem.LowerValue.GetType());
		}

		/// <summary>
		/// Boolean variables get a value list of just true; string variables get a list of just one
		/// empty-string entry; other types keep their list.
		/// </summary>
		private static void AddValueToConditionFor(ListConditionItem aListConditionItem, PerformanceVariable aPerformanceVariable)
		{
			if (aPerformanceVariable.VariableType == typeof(bool))
			{
				aListConditionItem.ValueList.Clear();
				aListConditionItem.ValueList.Add(true);
			}

			if (aPerformanceVariable.VariableType == typeof(string))
			{
				aListConditionItem.ValueList.Clear();
				aListConditionItem.ValueList.Add(string.Empty);
			}
		}

	}
}
