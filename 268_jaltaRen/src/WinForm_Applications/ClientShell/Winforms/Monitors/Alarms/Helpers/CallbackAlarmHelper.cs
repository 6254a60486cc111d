/*
 * Lets the user configure alarms on a callback monitor's grid and then applies them.
 * SetupAlarmItems opens an AlarmConfiguration dialog. The dialog is fed the callback request
 * devices, a list of performance variables (each paired with an Alarm template and an item
 * collection), the parent's current alarms wrapped as alarm items, a column layout, and
 * CreateDefaultMonitorAlarmItem as the factory for new items. On OK, the running alarms' actions
 * are undone and the parent's Alarms table is rebuilt from the dialog's items, keyed by device
 * Guid, with Guid.Empty for whole-monitor scope. The alarms are then evaluated against every grid
 * row, and the parent is told whether any time alarm exists. All alarm state lives on the parent
 * monitor, not in this helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL;
using jaltaRen.Common;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.Callback;
using Xceed.Grid;
using Color = System.Drawing.Color;
using SystemColors = System.Drawing.SystemColors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Alarms.Helpers
{
    /// <summary>
    /// Derived helpers can override PerformanceVariables, CreateMonitorAlarmItemFrom and
    /// CreateAlarmItemFrom to change which variables are offered and which alarm item kinds wrap an
    /// alarm.
    /// </summary>
    public class CallbackAlarmHelper
    {
        /// <summary>
        /// The grid whose data rows RemoveRunningAlarms walks when undoing whole-monitor alarms;
        /// evaluation and colour actions use mParent.Grid instead.
        /// </summary>
        private readonly GridControl mAlarmGrid;
        private readonly Monitor_CallbackGlobal mParent;
        protected readonly ResourceManager mResourceManager;
        /// <summary>
        /// Names of plain text fields; a single-list-condition alarm whose name is one of these is
        /// shown as a VisualQAlarmItem when existing alarms are reloaded.
        /// </summary>
        private readonly IList<string> mStringFields;
        /// <summary>
        /// Maps each enum-valued field to its display column, e.g. "Priority" to "DisplayPriority";
        /// the keys drive IsEnumField and the values are handed to EnumAlarmItem as its display
        /// field.
        /// </summary>
        private readonly Dictionary<string, string> mEnumFields;
        protected readonly IList<string> mBoundedItemFields;

        /// <summary>
        /// Property and column names from the callback request data; cPkey is the key column that
        /// links a grid row to its state row and to colour actions.
        /// </summary>
        private const string
            cLastAttemptedClient = "LastAttemptedClient",
            cLastAttemptedAgent = "LastAttemptedAgent",
            cCallbackType = "Type",
            cPriority = "Priority",
            cStatus = "Status",
            cDisplayCallbackType = "DisplayType",
            cDisplayPriority = "DisplayPriority",
            cDisplayStatus = "DisplayStatus",
            cCallerNumber = "CallerPhoneNumber",
            cDestinationNumber = "DestinationNumber",
            cDNIS = "DNIS",
            cANI = "ANI",
            cName = "Name",
            cPkey = "Pkey";

        /// <summary>
        /// Only stores collaborators and builds the name lookup tables; no dialog or alarm work
        /// happens until SetupAlarmItems is called.
        /// </summary>
        public CallbackAlarmHelper(ResourceManager aResourceManager, Monitor_CallbackGlobal aParent,
                                   GridControl aAlarmGrid)
        {
            mResourceManager = aResourceManager;
            mParent = aParent;
            mAlarmGrid = aAlarmGrid;

            mStringFields = new List<string>
                                {
                                    cCallerNumber, cName, cDNIS, cANI, cDestinationNumber
                                };

            mBoundedItemFields = new List<string>{
                cLastAttemptedClient,
                cLastAttemptedAgent
            };

            mEnumFields = new Dictionary<string, string>{
                {cCallbackType, cDisplayCallbackType},
                {cPriority, cDisplayPriority},
                {cStatus, cDisplayStatus}
            };
        }

        /// <summary>
        /// Public entry point for the alarm dialog; if the dialog is cancelled, the existing alarms
        /// and their applied actions are left as they were.
        /// </summary>
        public void SetupAlarmItems()
        {
            // Assigned before the dialog is built, because building it already creates
            // MonitorAlarmItem instances in MonitorItemCollection.
            MonitorAlarmItem.CurrentMonitor = mParent;

            // The using block disposes the dialog whether or not OK was pressed, so its Alarms are
            // read inside the block.
            using (AlarmConfiguration lAlarmConfig = AlarmConfiguration())
            {
                if (lAlarmConfig.ShowDialog(mParent.GetControl()) == DialogResult.OK)
                {
                    // False keeps the table entries and only undoes their effects; this must run
                    // before PerformActions clears the table, or the old colours and other actions
                    // would stay applied with no alarm left to undo them.
                    RemoveRunningAlarms(false);
                    PerformActions(lAlarmConfig);
                }
            }
        }

        /// <summary>
        /// Template for text variables: one list condition on the caller number with an empty value
        /// list and no target row; AddValueToConditionFor later puts string.Empty into the list for
        /// string variables.
        /// </summary>
        private Alarm ConstantTemplate()
        {
            var lAlarmTemplate = new Alarm();
            var lCondition = new Condition(null);
            lCondition.AddConditionItem(new ListConditionItem(cCallerNumber,
                                                              new ArrayList(), mParent.GetPropertyValue));
            lAlarmTemplate.AddAction(CreateColorAction());
            lAlarmTemplate.AddCondition(lCondition);
            return lAlarmTemplate;
        }

        /// <summary>
        /// Template for integer counters, bounded 0 to 1,000,000,000 on the attempted-calls
        /// property.
        /// </summary>
        private Alarm RangeTemplate()
        {
            var lAlarmTemplate = new Alarm();
            // The first state row is only a placeholder target; CreateDefaultMonitorAlarmItem
            // replaces the first condition's target with the chosen device's row.
            var lCondition = new Condition(mParent.StateData(0));
            var lConditionItem = new BoundedConditionItem("AttemptedCallsClient", 0, 1000000000, mParent.GetPropertyValue);
            lCondition.AddConditionItem(lConditionItem);
            lAlarmTemplate.AddCondition(lCondition);
            lAlarmTemplate.AddAction(CreateColorAction());
            return lAlarmTemplate;
        }

        /// <summary>
        /// A missing shared property counts as not auditor mode; any other value goes through
        /// Convert.ToBoolean, which throws if the value cannot be converted.
        /// </summary>
        private bool IsInAuditorMode()
        {
            var isInAuditorMode = mParent.GetSharedProperty("IsInAuditorMode", true);
            return isInAuditorMode != null && Convert.ToBoolean(isInAuditorMode);
        }

        /// <summary>
        /// Stamps the device id onto colour, notification and bring-to-front actions; any other
        /// action type passes through unchanged.
        /// </summary>
        private static void SetupAction(IAction aAction, Guid aDeviceID)
        {
            if (aAction is XceedCellColourAction)
            {
                var lAction = (XceedCellColourAction)aAction;
                lAction.DeviceID = aDeviceID;
            }
            else if (aAction is NotificationAction)
            {
                var lAction = (NotificationAction)aAction;
                lAction.DeviceID = aDeviceID;
            }
            else if (aAction is BringToFrontAction)
            {
                (aAction as BringToFrontAction).DeviceID = aDeviceID;
            }
        }

        /// <summary>
        /// Flattens the parent's Alarms table (device key to AlarmCollection) into one item
        /// collection so the dialog can show every current alarm with its device.
        /// </summary>
        private AlarmItemCollection MonitorItemCollection()
        {
            var lCollection = new MonitorAlarmItemCollection();

            foreach (Guid lMapKey in mParent.Alarms.Keys)
            {
                var lAlarmCollection = (AlarmCollection)mParent.Alarms[lMapKey];
                foreach (Alarm lAlarm in lAlarmCollection)
                {
                    lCollection.Add(CreateMonitorAlarmItemFrom(lMapKey, lAlarm));
                }
            }

            return lCollection;
        }

        /// <summary>
        /// Public so the monitor can also clear alarms outside the dialog; true additionally drops
        /// each device's entry from the Alarms table.
        /// </summary>
        public void RemoveRunningAlarms(bool removeTrigger)
        {
            // The keys are copied first so that removing entries inside the loop does not change
            // the collection being enumerated.
            var mapKeys = new ArrayList(mParent.Alarms.Keys);
            foreach (Guid lMapKey in mapKeys)
            {
                foreach (Alarm lAlarm in (AlarmCollection)mParent.Alarms[lMapKey])
                {
                    // Guid.Empty marks a whole-monitor alarm, whose actions were applied per row,
                    // so each grid row is undone; device-keyed alarms are undone without a row.
                    if (lMapKey.Equals(Guid.Empty))
                    {
                        OperateOnAllRows(aRow => lAlarm.UnperformActions(aRow));
                    }
                    else
                    {
                        lAlarm.UnperformActions();
                    }
                }

                if (removeTrigger)
                {
                    mParent.Alarms.Remove(lMapKey);
                }
            }
        }

        /// <summary>
        /// Runs the action once per data row of mAlarmGrid; an empty grid means nothing runs.
        /// </summary>
        private void OperateOnAllRows(Action<DataRow> aAction)
        {
            foreach (DataRow lRow in mAlarmGrid.DataRows)
            {
                aAction.Invoke(lRow);
            }
        }

        /// <summary>
        /// Callback alarms always use queue-data variables.
        /// </summary>
        protected jaltaRen.BAL.MessageDefinition.eVARIABLE_TYPE VariableType()
        {
            return jaltaRen.BAL.MessageDefinition.eVARIABLE_TYPE.eQUEUEDATA;
        }

        /// <summary>
        /// Value mappings are built from the parent state's device data each time the dialog is
        /// created.
        /// </summary>
        protected jaltaRen.BAL.MessageDefinition.VariableValueMappings ValueMappings()
        {
            return new jaltaRen.BAL.MessageDefinition.VariableValueMappings(mParent.CallbackGlobalState.DeviceData);
        }

        /// <summary>
        /// Produces one device entry per callback request row, in table order, with Pkey as the id
        /// and Name as the label; the row's position fetches the typed row from the same table. An
        /// empty table gives an empty array.
        /// </summary>
        protected DeviceIDItem[] DeviceItems()
        {
            return mParent.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest.Rows
                .Cast<object>()
                .Select((t, i) => mParent.CallbackGlobalState.DSCallbackData.tblAction_VWM_CallbackRequest[i])
                .Select(callbackRequestRow => new DeviceIDItem(callbackRequestRow.Pkey, "", callbackRequestRow.Name))
                .ToArray();
        }

        /// <summary>
        /// Each call builds fresh templates, item wrappers and columns, so every dialog session
        /// starts from the current Alarms table.
        /// </summary>
        private AlarmConfiguration AlarmConfiguration()
        {
            return new AlarmConfiguration(DeviceItems(),
                                          PerformanceVariables(),
                                          MonitorItemCollection(),
                                          GridColumns(IsInAuditorMode()),
                                          CreateDefaultMonitorAlarmItem,
                                          VariableType(),
                                          ValueMappings());
        }

        /// <summary>
        /// Auditor mode only changes the third argument of the sound, notification, bring-to-front
        /// and email columns, setting it to false like the internal columns that use order 99.
        /// </summary>
        private ColumnInfo[] GridColumns(bool aIsInAuditorMode)
        {
            var lColumns = new List<ColumnInfo>
                               {
                                   new ColumnInfo("Columns", string.Empty, false, 99, true),
                                   new ColumnInfo("Alarm", string.Empty, false, 99, true),
                                   new ColumnInfo("DeviceID", "", false, 99, true),
                                   new ColumnInfo("PerformanceVariableName", "", false, 99, true),
                                   new ColumnInfo("LowerBound", "", true, 0, true, SystemColors.Control, null, null),
                                   new ColumnInfo("UpperBound", "", true, 1, false, Color.Empty,
                                                  ThresholdAlarmItem.UpperBoundEditor,
                                                  ThresholdAlarmItem.UpperBoundEditor),
                                   new ColumnInfo(cCallbackType, mResourceManager.GetString("AlarmCol.Type"), true,
                                                  2, false, Color.Empty, EnumAlarmItem.EnumEditor,
                                                  EnumAlarmItem.EnumEditor),
                                   new ColumnInfo("Value", mResourceManager.GetString("AlarmCol.Value"), true, 3, false),
                                   new ColumnInfo("ForegroundColor",
                                                  mResourceManager.GetString("AlarmCol.ForegroundColor"),
                                                  true, 4, false, Color.Empty,
                                                  MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                                   new ColumnInfo("Backgroundcolor",
                                                  mResourceManager.GetString("AlarmCol.Backgroundcolor"),
                                                  true, 5, false, Color.Empty,
                                                  MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                                   new ColumnInfo("SoundAction", mResourceManager.GetString("AlarmCol.SoundAction"),
                                                  !aIsInAuditorMode, 6, false, Color.Empty, MonitorAlarmItem.SoundEditor,
                                                  MonitorAlarmItem.SoundViewer),
                                   new ColumnInfo("NotificationAction",
                                                  mResourceManager.GetString("AlarmCol.NotificationAction"),
                                                  !aIsInAuditorMode, 7, false, Color.Empty,
                                                  MonitorAlarmItem.NotificationEditor,
                                                  MonitorAlarmItem.NotificationViewer),
                                   new ColumnInfo("BringToFrontAction",
                                                  mResourceManager.GetString("AlarmCol.BringToFrontAction"),
                                                  !aIsInAuditorMode, 8, false, Color.Empty,
                                                  MonitorAlarmItem.BringToFrontEditor,
                                                  MonitorAlarmItem.BringToFrontViewer),
                                   new ColumnInfo("Scope", string.Empty, false, 99, true),
                                   new ColumnInfo("EmailAction", mResourceManager.GetString("AlarmCol.EmailAction"),
                                                  !aIsInAuditorMode, 9, false, Color.Empty,
                                                  MonitorAlarmItem.EmailEditor,
                                                  MonitorAlarmItem.EmailViewer)
                               };
            return lColumns.ToArray();
        }

        /// <summary>
        /// Builds a TimeSpan range template on the given property, from zero up to
        /// TimeSpan.MaxValue, targeting the first state row with a default colour action.
        /// </summary>
        protected Alarm TimeAlarmTemplate(string name)
        {
            var lAlarmTemplate = new Alarm();
            var lCondition = new Condition(mParent.StateData(0));
            lCondition.AddConditionItem(new BoundedConditionItem(name, TimeSpan.Zero, TimeSpan.MaxValue,
                                                                 mParent.GetPropertyValue));
            lAlarmTemplate.AddAction(CreateColorAction());
            lAlarmTemplate.AddCondition(lCondition);
            return lAlarmTemplate;
        }

        /// <summary>
        /// With no state row, the action has no target key or grid row. Otherwise it is tied to the
        /// first state row's Pkey and the first grid row. The empty colours mean nothing is painted
        /// until the user picks colours.
        /// </summary>
        private XceedCellColourAction CreateColorAction()
        {
            var lConditionRow = mParent.StateData(0);
            return lConditionRow == null
                       ? new XceedCellColourAction(null, cPkey, null, Color.Empty, Color.Empty)
                       : new XceedCellColourAction(lConditionRow[cPkey], cPkey,
                                                   mParent.Grid.DataRows[0], Color.Empty,
                                                   Color.Empty);
        }

        /// <summary>
        /// Turns the dialog's items into the parent's Alarms table and re-evaluates it; called only
        /// after the previous alarms' actions were undone.
        /// </summary>
        private void PerformActions(AlarmConfiguration aAlarmConfig)
        {
            bool hasTimeAlarms = false;
            AlarmItemCollection lAlarms = DialogAlarms(aAlarmConfig);

            // Cleared before regrouping so the table holds exactly the alarms the dialog returned.
            mParent.Alarms.Clear();
            foreach (AlarmItem lAlarmItem in lAlarms)
            {
                AlarmCollectionFor(lAlarmItem).Add(lAlarmItem.Alarm);
                // Once a time alarm is found, later items are no longer checked; the flag only
                // ever goes from false to true.
                if (!hasTimeAlarms)
                {
                    hasTimeAlarms = IsTimeAlarm(lAlarmItem);
                }
            }
            // Evaluated only after every alarm has been filed, so each row sees the full set.
            EvaluateAlarmItems();

            // Set after evaluation, so the parent learns about time alarms only once the new
            // alarms are live.
            mParent.ContainsTimeAlarms = hasTimeAlarms;
        }

        /// <summary>
        /// Example: an item with Scope EntireMonitor is filed under Guid.Empty whatever its
        /// DeviceID; any other item goes under its DeviceID. A collection is created the first time
        /// a key is seen.
        /// </summary>
        private AlarmCollection AlarmCollectionFor(AlarmItem aAlarmItem)
        {
            Guid lDeviceKey = (aAlarmItem.Scope == AlarmItemScope.EntireMonitor) ? Guid.Empty : aAlarmItem.DeviceID;
            if (!mParent.Alarms.Contains(lDeviceKey))
            {
                mParent.Alarms[lDeviceKey] = new AlarmCollection();
            }
            return (AlarmCollection)mParent.Alarms[lDeviceKey];
        }

        /// <summary>
        /// True only for a BoundedConditionItem that is not a ConstantBoundedConditionItem and
        /// whose evaluated property equals name exactly.
        /// </summary>
        private static bool IsTimeCondition(IConditionItem lConditionItem, string name)
        {
            return lConditionItem is BoundedConditionItem && !(lConditionItem is ConstantBoundedConditionItem) &&
                   lConditionItem.PropertyToEvaluate == name;
        }

        /// <summary>
        /// Public so the monitor can re-run evaluation when data changes. For every device key and
        /// every grid row, each alarm is evaluated against the row's state row. lPropertyMap is per
        /// row and records properties whose alarm already reported a reset.
        /// </summary>
        public void EvaluateAlarmItems()
        {
            foreach (object lDeviceKey in mParent.MonitorController.MonitorState.Alarms.Keys)
            {
                var lAlarmCollection = (AlarmCollection)mParent.MonitorController.MonitorState.Alarms[lDeviceKey];
                foreach (DataRow lRow in mParent.Grid.DataRows)
                {
                    var lPropertyMap = new Hashtable();
                    bool lNeedsReset = false;
                    foreach (Alarm lAlarm in lAlarmCollection)
                    {
                        // Only the first item of the first condition identifies which property an
                        // alarm watches.
                        var lKey = lAlarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                        var lPerformActions = false;
                        if (lPropertyMap.ContainsKey(lKey))
                        {
                            lPerformActions = (bool)lPropertyMap[lKey];
                        }

                        // The grid row's Pkey cell is cast to Guid and looked up in state; when no
                        // state row matches, the alarm is not evaluated for that row.
                        System.Data.DataRow lGlobalRow = mParent.FindRowBy((Guid)((CellRow)lRow).Cells[cPkey].Value);
                        if (lGlobalRow != null)
                        {
                            // The third argument is true until an earlier alarm on the same
                            // property for this row returned true. Example: two "Status" alarms on
                            // one row; if the first returns true, map["Status"] becomes true and
                            // the second is called with false.
                            lNeedsReset = lAlarm.EvaluateAndPerform(lGlobalRow, lRow, !lPerformActions);
                        }

                        if (lNeedsReset)
                        {
                            lPropertyMap[lKey] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Factory the dialog calls when the user adds an alarm for a device and variable. It takes
        /// a clone-free template, retargets it at the device's state row, resets condition values
        /// for the variable's type, stamps the device on the actions, and wraps it in the matching
        /// item kind.
        /// </summary>
        private AlarmItem CreateDefaultMonitorAlarmItem(object aDeviceID, Alarm aAlarm,
                                                        PerformanceVariable aPerformanceVariable)
        {
            var lDeviceID = (Guid)aDeviceID;
            // aDeviceID must be a Guid or the cast throws; only the first condition is retargeted,
            // and FindRowBy may yield null for an unknown device.
            aAlarm.Conditions[0].ConditionTarget = mParent.FindRowBy(lDeviceID);

            foreach (Condition lCondition in aAlarm.Conditions)
            {
                foreach (IConditionItem lConditionItem in lCondition.ConditionItems)
                {
                    if (lConditionItem is ListConditionItem)
                    {
                        AddValueToConditionFor((ListConditionItem)lConditionItem, aPerformanceVariable);
                    }
                    else
                    {
                        // Every non-list condition item is cast to BoundedConditionItem, so any
                        // other item type would throw here.
                        SetBoundValuesFrom((BoundedConditionItem)lConditionItem, aPerformanceVariable);
                    }
                }
            }

            foreach (IAction lAction in aAlarm.Actions)
            {
                SetupAction(lAction, lDeviceID);
            }

            return CreateAlarmItemFrom(aAlarm, lDeviceID, aPerformanceVariable);
        }

        /// <summary>
        /// A bool variable gets the list [true] and a string variable gets [""]; any other type,
        /// such as the enum templates' full key lists, keeps its list unchanged.
        /// </summary>
        private static void AddValueToConditionFor(ListConditionItem aListConditionItem,
                                                   PerformanceVariable aPerformanceVariable)
        {
            if (aPerformanceVariable.VariableType == typeof(bool))
            {
                aListConditionItem.ValueList.Clear();
                aListConditionItem.ValueList.Add(true);
            }
            else if (aPerformanceVariable.VariableType == typeof(string))
            {
                aListConditionItem.ValueList.Clear();
                aListConditionItem.ValueList.Add(string.Empty);
            }
        }

        /// <summary>
        /// Takes the dialog's item collection and strips its filter items before the alarms are
        /// filed.
        /// </summary>
        private static AlarmItemCollection DialogAlarms(AlarmConfiguration lAlarmConfig)
        {
            AlarmItemCollection lAlarms = lAlarmConfig.Alarms;
            foreach (FilterItem lFilter in lAlarms.FilterItems)
            {
                lAlarms.RemoveFilterItem(lFilter);
            }

            return lAlarms;
        }

        /// <summary>
        /// Returns true as soon as any condition has a bounded, non-constant item whose property
        /// equals the empty string; otherwise false.
        /// </summary>
        private static bool IsTimeAlarm(AlarmItem aAlarmItem)
        {
            var hasTimeAlarm = false;
            foreach (Condition lCondition in aAlarmItem.Alarm.Conditions)
            {
                if (lCondition.ConditionItems.Any(
                        lConditionItem => IsTimeCondition(lConditionItem, string.Empty)))
                {
                    hasTimeAlarm = true;
                }

                if (hasTimeAlarm)
                {
                    break;
                }
            }
            return hasTimeAlarm;
        }

        /// <summary>
        /// Resets bounds by variable type, but only when the item's LowerValue is not already of
        /// that type. Example: an int variable with RangeTemplate's int lower bound 0 matches the
        /// type, so IsTypeMatch is false and 0 to 1,000,000,000 is kept. A bool variable whose
        /// lower bound is not bool gets the float range 0 to 1e9. DateTime matches no branch and
        /// keeps its bounds.
        /// </summary>
        private static void SetBoundValuesFrom(BoundedConditionItem aBoundedItem,
                                               PerformanceVariable aPerformanceVariable)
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
                aBoundedItem.LowerValue = 0.0f;
                aBoundedItem.UpperValue = 1000000000.0f;
            }
            else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(double)))
            {
                aBoundedItem.LowerValue = 0.0;
                aBoundedItem.UpperValue = 1000000000.0;
            }
        }

        /// <summary>
        /// Aggregate starts at false and ORs each comparison, e.g. with {float, bool} and a bool
        /// variable it yields true. The result is then cancelled when LowerValue's runtime type
        /// already equals the variable type.
        /// </summary>
        private static bool IsTypeMatch(BoundedConditionItem aBoundedItem,
                                        PerformanceVariable aPerformanceVariable,
                                        params Type[] aTypesToMatch)
        {
            bool isTypeMatch = aTypesToMatch.Aggregate(false,
                                                       (current, lType) =>
                                                       (current || aPerformanceVariable.VariableType == lType));

            return isTypeMatch && !(aPerformanceVariable.VariableType == aBoundedItem.LowerValue.GetType());
        }

        /// <summary>
        /// A single DateTime template, spanning MinValue to MaxValue on the last-attempted-agent
        /// property, is shared by every DateTime variable in PerformanceVariables.
        /// </summary>
        protected Alarm DateTimeAlarmTemplate()
        {
            var lAlarmTemplate = new Alarm();
            var lCondition = new Condition(mParent.StateData(0));
            lCondition.AddConditionItem(new BoundedConditionItem(cLastAttemptedAgent,
                                                                 DateTime.MinValue, DateTime.MaxValue,
                                                                 mParent.GetPropertyValue));
            lAlarmTemplate.AddAction(CreateColorAction());
            lAlarmTemplate.AddCondition(lCondition);
            return lAlarmTemplate;
        }

        /// <summary>
        /// The list condition starts with every key ResourceEnumConverter reports for enumType, so
        /// a new enum alarm initially matches all values.
        /// </summary>
        protected Alarm EnumAlarmTemplate(Type enumType, string name)
        {
            var lAlarmTemplate = new Alarm();
            var lCondition = new Condition(mParent.StateData(0));
            var callbackEnumList = new ArrayList();
            ResourceEnumConverter.GetValues(enumType).ToList().ForEach(
                        c => callbackEnumList.Add(c.Key));

            var lConditionItem = new ListConditionItem(name, callbackEnumList,
                                                       mParent.GetPropertyValue);
            lCondition.AddConditionItem(lConditionItem);
            lAlarmTemplate.AddCondition(lCondition);
            lAlarmTemplate.AddAction(CreateColorAction());
            return lAlarmTemplate;
        }

        /// <summary>
        /// One variable per offered callback field: resource display name, property name, value
        /// type, template, flag, and the item collection kind used for it. Template and collection
        /// instances are shared between variables of the same kind; for example, one range template
        /// serves both attempt counters.
        /// </summary>
        protected virtual PerformanceVariable[] PerformanceVariables()
        {
            Alarm lDateTimeAlarm = DateTimeAlarmTemplate();
            Alarm lEnumTypeAlarm = EnumAlarmTemplate(typeof(CallbackType), cCallbackType);
            Alarm lEnumPriorityAlarm = EnumAlarmTemplate(typeof(CallbackRequestPriority), cPriority);
            Alarm lEnumStatusAlarm = EnumAlarmTemplate(typeof(CallbackRequestStatus), cStatus);
            Alarm lConstantAlarm = ConstantTemplate();
            Alarm lRangeAlarm = RangeTemplate();

            var lMonitorAlarmCollection = new MonitorAlarmItemCollection();
            var lEnumAlarmCollectiom = new EnumAlarmItemCollection();
            var lVisualQAlarmCollection = new VisualQAlarmItemCollection();

            return new List<PerformanceVariable>
                              {
                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackType"), cCallbackType, typeof(CallbackType), lEnumTypeAlarm, true, lEnumAlarmCollectiom),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackStatus"), cStatus, typeof(CallbackRequestStatus), lEnumStatusAlarm, true, lEnumAlarmCollectiom),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackPriority"), cPriority, typeof(CallbackRequestPriority), lEnumPriorityAlarm, true, lEnumAlarmCollectiom),

                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackLastAttemptedClient"), cLastAttemptedClient, typeof (DateTime), lDateTimeAlarm, true, lMonitorAlarmCollection),
                                  new PerformanceVariable(mResourceManager.
                                      GetString("Variable.CallbackAttemptedCallsClient"), "AttemptedCallsClient", typeof (int), lRangeAlarm, true, lMonitorAlarmCollection),
                                  
                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackLastAtttemptedAgent"), cLastAttemptedAgent, typeof (DateTime), lDateTimeAlarm, true, lMonitorAlarmCollection),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackAttemptedCallsAgent"), "AttemptedCallsAgent", typeof (int), lRangeAlarm, true, lMonitorAlarmCollection),

                                  new PerformanceVariable(mResourceManager.GetString("Variable.CallbackCallerPhoneNumber"), cCallerNumber, typeof (string), lConstantAlarm, true, lVisualQAlarmCollection),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.RequestExpiry"), "RequestExpiry", typeof (DateTime), 
                                      lDateTimeAlarm, true, lMonitorAlarmCollection),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.DNIS"), cDNIS, typeof (string), 
                                      lConstantAlarm, true, lVisualQAlarmCollection),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.ANI"), cANI, typeof (string), 
                                      lConstantAlarm, true, lVisualQAlarmCollection),
                                  new PerformanceVariable(mResourceManager.GetString("Variable.Destination"), cDestinationNumber, typeof (string), 
                                      lConstantAlarm, true, lVisualQAlarmCollection)
                                  
                              }.ToArray();
        }

        /// <summary>
        /// Keyed by alarm name, which CreateAlarmItemFrom sets to the variable's ActualName.
        /// </summary>
        public bool IsEnumField(string aFieldName)
        {
            return mEnumFields.ContainsKey(aFieldName);
        }

        /// <summary>
        /// Also matched by alarm name; the caller number, name, DNIS, ANI and destination fields
        /// count as text.
        /// </summary>
        public bool IsStringField(string aFieldName)
        {
            return mStringFields.Contains(aFieldName);
        }

        /// <summary>
        /// Chooses the item kind for a stored alarm when reloading. One list item gives an enum
        /// item for "Status"-like names, a VisualQ item for text names, and a plain item otherwise.
        /// One bounded item gives a plain item, and anything else gives a state item. The wrapper
        /// holds a clone, so dialog edits do not touch the live alarm until PerformActions replaces
        /// the table.
        /// </summary>
        protected virtual AlarmItem CreateMonitorAlarmItemFrom(Guid aDeviceID, Alarm aAlarm)
        {
            AlarmItem lAlarmItem;
            var lAlarmItemAlarm = (Alarm)aAlarm.Clone();

            var lConditionItems = aAlarm.Conditions[0].ConditionItems;
            if (lConditionItems.Length == 1 && lConditionItems[0] is ListConditionItem)
            {
                if (IsEnumField(aAlarm.AlarmName))
                {
                    lAlarmItem = new EnumAlarmItem(aDeviceID, lAlarmItemAlarm);
                }
                else if (IsStringField(aAlarm.AlarmName))
                {
                    lAlarmItem = new VisualQAlarmItem(aDeviceID, lAlarmItemAlarm);
                }
                else
                {
                    lAlarmItem = new MonitorAlarmItem(aDeviceID, lAlarmItemAlarm);
                }
            }
            else if (lConditionItems.Length == 1 && lConditionItems[0] is BoundedConditionItem)
            {
                lAlarmItem = new MonitorAlarmItem(aDeviceID, lAlarmItemAlarm);
            }
            else
            {
                lAlarmItem = new StateMonitorAlarmItem(aDeviceID, lAlarmItemAlarm);
            }

            // Mirrors AlarmCollectionFor: alarms filed under Guid.Empty come back with
            // whole-monitor scope.
            if (aDeviceID == Guid.Empty)
            {
                lAlarmItem.Scope = AlarmItemScope.EntireMonitor;
            }

            return lAlarmItem;
        }

        /// <summary>
        /// Chooses the item kind for a new alarm from the variable's type. Example: a
        /// CallbackRequestStatus variable gets an EnumAlarmItem with the status value source,
        /// "Status" and "DisplayStatus". Strings get VisualQ items, and every other type gets a
        /// plain MonitorAlarmItem.
        /// </summary>
        protected virtual AlarmItem CreateAlarmItemFrom(Alarm aAlarm, Guid aDeviceId,
                                                        PerformanceVariable aPerformanceVariable)
        {
            AlarmItem lAlarmItem;

            if (aPerformanceVariable.VariableType == typeof(CallbackType))
            {
                lAlarmItem = new EnumAlarmItem(aDeviceId, aAlarm,
                                               new EnumViewer<CallbackType>().DataSource,
                                               cCallbackType, mEnumFields[cCallbackType]);
            }
            else if (aPerformanceVariable.VariableType == typeof(CallbackRequestStatus))
            {
                lAlarmItem = new EnumAlarmItem(aDeviceId, aAlarm,
                                               new EnumViewer<CallbackRequestStatus>().DataSource,
                                               cStatus, mEnumFields[cStatus]);
            }
            else if (aPerformanceVariable.VariableType == typeof(CallbackRequestPriority))
            {
                lAlarmItem = new EnumAlarmItem(aDeviceId, aAlarm,
                                               new EnumViewer<CallbackRequestPriority>().DataSource,
                                               cPriority, mEnumFields[cPriority]);
            }
            else if (aPerformanceVariable.VariableType == typeof(string))
            {
                lAlarmItem = new VisualQAlarmItem(aDeviceId, aAlarm);
            }
            else
            {
                lAlarmItem = new MonitorAlarmItem(aDeviceId, aAlarm);
            }

            // The name set here is what IsEnumField and IsStringField read when the alarm is later
            // reloaded through CreateMonitorAlarmItemFrom.
            lAlarmItem.Alarm.AlarmName = aPerformanceVariable.ActualName;

            return lAlarmItem;
        }
    }
}
