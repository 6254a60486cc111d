/*
 * Builds and applies cell-colouring alarms for a port monitor's grid. SetupAlarmItems opens an
 * AlarmConfiguration dialog fed with the port rows, the alarmable variables with their template
 * alarms, the current alarms rebuilt as items, and a column layout. On OK it undoes the running
 * actions, regroups the edited alarms in the parent's Alarms table by device Guid (Guid.Empty
 * meaning the whole monitor), and then evaluates every alarm against every grid row. The parent's
 * Alarms table and its ContainsTimeAlarms flag are the state shared with the monitor, and the
 * dialog calls back into CreateDefaultMonitorAlarmItem whenever it needs a new item.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Drawing;
using System.Linq;
using System.Resources;

using System.Text;
using System.Windows.Forms;
using Xceed.Grid;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Common;
using jaltaRen.WinForms.Monitors;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Alarms.Helpers
{
    public class PortAlarmHelper
    {
        #region Data

        #region PerformanceVariables

        /// <summary>
        /// Property names for the phone state enum and the column that shows it; mEnumFields pairs
        /// them so enum alarm items know which column to display.
        /// </summary>
        public static readonly string
            cPhoneState = "PhoneState",
            cDisplayPhoneState = "DisplayPhoneState";
        #endregion // PerformanceVariables

        #region BoundedItemFields

        /// <summary>
        /// Field names used as PropertyToEvaluate in conditions; cPkey is also the grid cell
        /// holding each row's Guid key, which EvaluateAlarmItems and CreateColorAction read.
        /// </summary>
        private const string
            cDNIS = "DNIS",
            cANI = "ANI",
            cRedirect = "Redirect",
            cName = "Name",
            cPortDN = "Dialable",
            cExecutingCallflow = "ExecutingCallflow",
            cPkey = "Pkey";

        /// <summary>
        /// Only OperateOnAllRows walks this grid, when monitor-wide alarms are undone; evaluation
        /// and colour actions use mParent.Grid instead.
        /// </summary>
        private readonly Xceed.Grid.GridControl mAlarmGrid;
        private readonly jaltaRen.WinForms.Monitors.Monitor_Port mParent;
        protected readonly ResourceManager mResourceManager;
        /// <summary>
        /// Alarm names in this list become VisualQAlarmItem when existing alarms are rebuilt for
        /// the dialog.
        /// </summary>
        private readonly IList<string> mStringFields;
        /// <summary>
        /// Maps an enum property name to its display column name, e.g. PhoneState to
        /// DisplayPhoneState.
        /// </summary>
        private readonly Dictionary<string, string> mEnumFields;
        /// <summary>
        /// Starts empty and nothing in this class adds to it, so IsBoundedField returns false for
        /// alarms built here.
        /// </summary>
        protected readonly IList<String> mBoundedItemFields;
        #endregion // BoundedItemFields

        #endregion // Data

        #region Initialization

        /// <summary>
        /// Only stores the collaborators and seeds the lookup lists; no grid or alarm work happens
        /// until SetupAlarmItems.
        /// </summary>
        public PortAlarmHelper(ResourceManager aResourceManager, jaltaRen.WinForms.Monitors.Monitor_Port aParent, GridControl aAlarmGrid)
        {
            mResourceManager = aResourceManager;
            mParent = aParent;
            mAlarmGrid = aAlarmGrid;
            mStringFields = new List<string> { cName, cDNIS, cANI, cPortDN, cRedirect, cExecutingCallflow };
            mBoundedItemFields = new List<string>();
            mEnumFields = new Dictionary<string, string> { { cPhoneState, cDisplayPhoneState } };

        }


        #endregion // Initialization

        #region Methods

        public void SetupAlarmItems()
        {
            // The shared static is pointed at this parent before the dialog and its alarm items
            // are built.
            jaltaRen.WinForms.Monitors.MonitorAlarmItem.CurrentMonitor = mParent;
            using (var lAlarmConfig = AlarmConfiguration())
            {
                // The using block disposes the dialog whether it ends in OK or Cancel; on Cancel
                // the running alarms stay exactly as they were.
                if (lAlarmConfig.ShowDialog(mParent.GetControl()) == DialogResult.OK)
                {
                    // Passing false undoes the visible effects but keeps the table entries, since
                    // PerformActions clears the whole table next.
                    ClearRunningAlarms(false);
                    PerformActions(lAlarmConfig);
                }
            }
        }

        /// <summary>
        /// Template shared by all string variables: one list condition with an empty value list and
        /// a null target; CreateDefaultMonitorAlarmItem later sets the target row and, for strings,
        /// a single empty-string value.
        /// </summary>
        private Alarm ConstantTemplate()
        {
            var lAlarmTemplate = new Alarm();

            var lCondition = new Condition(null);
            lCondition.AddConditionItem(new ListConditionItem(cPortDN, new ArrayList(), mParent.GetPropertyValue));

            lAlarmTemplate.AddAction(CreateColorAction());
            lAlarmTemplate.AddCondition(lCondition);

            return lAlarmTemplate;
        }

        private bool IsInAuditorMode()
        {
            // A null value counts as false; any other value goes through Convert.ToBoolean, which
            // throws on a value it cannot convert, such as the string "yes".
            var lValue = mParent.GetSharedProperty("IsInAuditorMode", true);
            return lValue != null ? Convert.ToBoolean(lValue) : false;
        }

        /// <summary>
        /// Stamps the device Guid onto the three action types that carry one; any other action type
        /// is left unchanged.
        /// </summary>
        private static void SetupAction(IAction aAction, Guid aDeviceID)
        {
            if (aAction is XceedCellColourAction)
            {
                var lColorAction = (XceedCellColourAction)aAction;
                lColorAction.DeviceID = aDeviceID;
            }
            else if (aAction is NotificationAction)
                ((NotificationAction)aAction).DeviceID = aDeviceID;
            else if (aAction is BringToFrontAction)
            {
                ((BringToFrontAction)aAction).DeviceID = aDeviceID;
            }
        }

        /// <summary>
        /// Flattens the Alarms table (device Guid to AlarmCollection) into one dialog item per
        /// alarm, so a device with two alarms gives two items with the same device ID.
        /// </summary>
        private AlarmItemCollection MonitorItemCollection()
        {
            var lMonitorAlarmCollection = new jaltaRen.WinForms.Monitors.MonitorAlarmItemCollection();

            foreach (Guid lDeviceID in mParent.Alarms.Keys)
                foreach (Alarm lAlarm in (AlarmCollection)mParent.Alarms[lDeviceID])
                    lMonitorAlarmCollection.Add(CreateMonitorAlarmItemFrom(lDeviceID, lAlarm));

            return lMonitorAlarmCollection;
        }

        public void ClearRunningAlarms(bool removeAlarms)
        {
            // The keys are copied first because removeAlarms deletes entries from the table inside
            // the loop, and removing from a Hashtable while enumerating its own Keys throws
            // InvalidOperationException.
            var lKeys = new ArrayList(mParent.Alarms.Keys);
            foreach (Guid lDeviceID in lKeys)
            {
                foreach (Alarm lAlarm in ((AlarmCollection)mParent.Alarms[lDeviceID]))
                {
                    // A Guid.Empty key holds monitor-wide alarms, whose actions are undone row by
                    // row across the whole grid; device alarms undo against their own target.
                    if (lDeviceID.Equals(Guid.Empty))
                        OperateOnAllRows(
                            aRow => lAlarm.UnperformActions(aRow));
                    else
                        lAlarm.UnperformActions();
                }

                if (removeAlarms)
                    mParent.Alarms.Remove(lDeviceID);

            }
        }

        /// <summary>
        /// Runs the delegate once per data row of mAlarmGrid, in grid order; an empty grid means
        /// nothing runs.
        /// </summary>
        private void OperateOnAllRows(Action<DataRow> aAction)
        {
            foreach (DataRow lRow in mAlarmGrid.DataRows)
                aAction(lRow);
        }

        protected eVARIABLE_TYPE VariableType()
        {
            return eVARIABLE_TYPE.ePORTDATA;
        }

        /// <summary>
        /// Wraps the parent's port DeviceData so the dialog can map variable values.
        /// </summary>
        protected VariableValueMappings ValueMappings()
        {
            return new VariableValueMappings(mParent.PortState.DeviceData);
        }

        /// <summary>
        /// One DeviceIDItem per ExtensionState row, holding its Pkey and Name; the DataTable cast
        /// is only used to count rows, and each row is fetched from the typed table by position, so
        /// the items keep row order.
        /// </summary>
        protected DeviceIDItem[] DeviceItems()
        {
            return (from jaltaRen.Application.Data.Configuration.ApplicationData.ExtensionStateRow portRow
                        in ((System.Data.DataTable)mParent.PortState.DeviceData.ExtensionState).Rows.Cast<object>()
                                                   .Select((t, i) => mParent.PortState.DeviceData.ExtensionState[i])
                    select new DeviceIDItem(portRow.Pkey, String.Empty, portRow.Name)).ToArray();
        }

        /// <summary>
        /// The argument order must match the AlarmConfiguration constructor;
        /// CreateDefaultMonitorAlarmItem is passed as the callback the dialog uses to build new
        /// items.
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
        /// Captionless columns all pass false, 99 and true; the four action columns take
        /// !aIsInAuditorMode as their third argument, so auditor mode sets it to false for them as
        /// for the captionless ones.
        /// </summary>
        private ColumnInfo[] GridColumns(bool aIsInAuditorMode)
        {
            var lColumnInfo = new List<ColumnInfo>
                                  {
                                      new ColumnInfo("Columns", String.Empty, false, 99, true),
                                      new ColumnInfo("Alarm", String.Empty, false, 99, true),
                                      new ColumnInfo("DeviceID", String.Empty, false, 99, true),
                                      new ColumnInfo("PerformanceVariableName", String.Empty, false, 99, true),
                                      new ColumnInfo("LowerBound", String.Empty, true, 0, true, SystemColors.Control, null, null),
                                      new ColumnInfo("UpperBound", String.Empty, true, 1, false, Color.Empty, ThresholdAlarmItem.UpperBoundEditor, ThresholdAlarmItem.UpperBoundEditor),
                                      new ColumnInfo("Type", mResourceManager.GetString("AlarmCol.Type"), true, 2, false, Color.Empty, EnumAlarmItem.EnumEditor, EnumAlarmItem.EnumEditor),
                                      new ColumnInfo("Value", mResourceManager.GetString("AlarmCol.Value"), true, 0, false),
                                      new ColumnInfo("ForegroundColor", mResourceManager.GetString("AlarmCol.ForegroundColor"), true, 4, false, Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                                      new ColumnInfo("Backgroundcolor", mResourceManager.GetString("AlarmCol.Backgroundcolor"), true, 5, false, Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                                      new ColumnInfo("SoundAction", mResourceManager.GetString("AlarmCol.SoundAction"), !aIsInAuditorMode, 6, false, Color.Empty, MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer),
                                      new ColumnInfo("NotificationAction", mResourceManager.GetString("AlarmCol.NotificationAction"), !aIsInAuditorMode, 7, false, Color.Empty, MonitorAlarmItem.NotificationEditor, MonitorAlarmItem.NotificationViewer),
                                      new ColumnInfo("BringToFrontAction", mResourceManager.GetString("AlarmCol.BringToFrontAction"), !aIsInAuditorMode, 8, false, Color.Empty, MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer),
                                      new ColumnInfo("Scope", String.Empty, false, 99, true),
                                      new ColumnInfo("EmailAction", mResourceManager.GetString("AlarmCol.EmailAction"), !aIsInAuditorMode, 9, false, Color.Empty, MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer)
                                  };
            return lColumnInfo.ToArray();
        }

        /// <summary>
        /// Bounded template over the given property, ranging from TimeSpan.Zero to
        /// TimeSpan.MaxValue, targeting the parent's first state row.
        /// </summary>
        protected Alarm TimeAlarmTemplate(string name)
        {
            var lAlarmTemplate = new Alarm();

            var lCondition = new Condition(mParent.StateData(0));
            lCondition.AddConditionItem(new BoundedConditionItem(name, TimeSpan.Zero, TimeSpan.MaxValue, mParent.GetPropertyValue));

            lAlarmTemplate.AddAction(CreateColorAction());
            lAlarmTemplate.AddCondition(lCondition);

            return lAlarmTemplate;
        }

        /// <summary>
        /// Colour action bound to the first state row's Pkey and the first grid row with empty
        /// colours, so the parent must already have at least one row in each; the real device ID is
        /// stamped later by SetupAction.
        /// </summary>
        private XceedCellColourAction CreateColorAction()
        {
            return new XceedCellColourAction(mParent.StateData(0)[cPkey],
                                                 cPkey,
                                                 mParent.Grid.DataRows[0],
                                                 Color.Empty,
                                                 Color.Empty);
        }

        /// <summary>
        /// Filter items are stripped before the table is cleared, so the regrouped alarms come only
        /// from the dialog's collection.
        /// </summary>
        private void PerformActions(AlarmConfiguration aAlarmConfig)
        {
            var lTimeAlarm = false;

            AlarmItemCollection lAlarmItemCollection = DialogAlarms(aAlarmConfig);
            mParent.Alarms.Clear();
            foreach (AlarmItem lAlarmItem in lAlarmItemCollection)
            {
                // lTimeAlarm latches: once one item is a time alarm, later items are no longer
                // checked.
                AlarmCollectionFor(lAlarmItem).Add(lAlarmItem.Alarm);
                if (!lTimeAlarm)
                    lTimeAlarm = IsTimeAlarm(lAlarmItem);
            }

            // Evaluation runs before ContainsTimeAlarms is set, so the flag reflects the new
            // alarms only after the first pass.
            EvaluateAlarmItems();
            mParent.ContainsTimeAlarms = lTimeAlarm;
        }

        private AlarmCollection AlarmCollectionFor(AlarmItem aAlarmItem)
        {
            // Entire-monitor items are filed under Guid.Empty, matching the key ClearRunningAlarms
            // treats as monitor-wide; e.g. two items for device A and one monitor-wide item
            // produce the keys A and Guid.Empty.
            Guid lDeviceID = aAlarmItem.Scope == AlarmItemScope.EntireMonitor ? Guid.Empty : aAlarmItem.DeviceID;
            if (!mParent.Alarms.Contains(lDeviceID))
                mParent.Alarms[lDeviceID] = new AlarmCollection();
            return (AlarmCollection)mParent.Alarms[lDeviceID];
        }

        /// <summary>
        /// A time condition is a bounded item that is not a constant bounded item and whose
        /// property name equals the name passed in.
        /// </summary>
        private static bool IsTimeCondition(IConditionItem lConditionItem, string name)
        {
            return lConditionItem is BoundedConditionItem && !(lConditionItem is ConstantBoundedConditionItem) && lConditionItem.PropertyToEvaluate == name;
        }

        /// <summary>
        /// Walks every device entry in the controller's monitor state, then every grid row, then
        /// every alarm in that entry.
        /// </summary>
        public void EvaluateAlarmItems()
        {
            foreach (Guid lDeviceID in mParent.MonitorController.MonitorState.Alarms.Keys)
            {
                var lAlarmCollection = (AlarmCollection)mParent.MonitorController.MonitorState.Alarms[lDeviceID];

                foreach (DataRow lGridRow in mParent.Grid.DataRows)
                {
                    // Reset for each grid row, so a changed cell only suppresses later alarms on
                    // the same row.
                    Hashtable evaluatedProperties = new Hashtable();
                    var lCellChanged = false;
                    foreach (Alarm lAlarm in lAlarmCollection)
                    {
                        // Only the first condition's first item names the property used as the key
                        // for this bookkeeping.
                        string lPropertyToEvaluate = lAlarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                        bool lEvaluateProperty = false;
                        if (evaluatedProperties.ContainsKey(lPropertyToEvaluate))
                        {
                            lEvaluateProperty = (bool)evaluatedProperties[lPropertyToEvaluate];
                        }
                        // The grid row's Pkey cell locates the backing data row; if none is found
                        // the alarm is skipped and lCellChanged keeps its earlier value.
                        System.Data.DataRow dataRow = mParent.FindRowBy((Guid)lGridRow.Cells[cPkey].Value);
                        if (dataRow != null)
                        {
                            // The third argument is false once an earlier alarm on this row has
                            // changed the same property: e.g. two PhoneState alarms, where the
                            // first changes the cell, record true, and the second is called with
                            // false.
                            lCellChanged = lAlarm.EvaluateAndPerform(dataRow, lGridRow, !lEvaluateProperty);
                        }
                        if (lCellChanged)
                        {
                            evaluatedProperties[lPropertyToEvaluate] = true;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Dialog callback for a new alarm: aDeviceID must be a boxed Guid or the cast throws
        /// InvalidCastException.
        /// </summary>
        private AlarmItem CreateDefaultMonitorAlarmItem(object aDeviceID, Alarm aAlarm, PerformanceVariable aPerformanceVariable)
        {
            var lDeviceID = (Guid)aDeviceID;

            // Only the first condition is retargeted at the parent's row for this device.
            aAlarm.Conditions[0].ConditionTarget = mParent.FindRowBy(lDeviceID);
            foreach (Condition lCondition in aAlarm.Conditions)
            {
                foreach (IConditionItem lConditionItem in lCondition.ConditionItems)
                {
                    // Any item that is not a ListConditionItem is cast to BoundedConditionItem, so
                    // other condition kinds throw InvalidCastException here.
                    if (lConditionItem is ListConditionItem)
                        AddValueToConditionFor((ListConditionItem)lConditionItem, aPerformanceVariable);
                    else
                        SetBoundValuesFrom((BoundedConditionItem)lConditionItem, aPerformanceVariable);
                }
            }
            foreach (IAction lAction in aAlarm.Actions)
                SetupAction(lAction, lDeviceID);

            // The concrete item type is then chosen from the variable's type, not from the alarm's
            // shape.
            return CreateAlarmItemFrom(aAlarm, lDeviceID, aPerformanceVariable);
        }

        /// <summary>
        /// Boolean variables get the single value true and string variables a single empty string;
        /// any other type, such as the phone state enum, keeps the template's list.
        /// </summary>
        private static void AddValueToConditionFor(ListConditionItem aListConditionItem, PerformanceVariable aPerformanceVariable)
        {
            if (aPerformanceVariable.VariableType == typeof(Boolean))
            {
                aListConditionItem.ValueList.Clear();
                aListConditionItem.ValueList.Add(true);
            }
            if (aPerformanceVariable.VariableType == typeof(string))
            {
                aListConditionItem.ValueList.Clear();
                aListConditionItem.ValueList.Add(String.Empty);
            }
        }

        /// <summary>
        /// Removes every filter item from the dialog's collection and returns that same collection.
        /// </summary>
        private static AlarmItemCollection DialogAlarms(AlarmConfiguration lAlarmConfig)
        {
            AlarmItemCollection lAlarmCollection = lAlarmConfig.Alarms;
            foreach (var filterItem in lAlarmCollection.FilterItems)
                lAlarmCollection.RemoveFilterItem(filterItem);
            return lAlarmCollection;
        }

        /// <summary>
        /// True as soon as any condition holds a time condition item; the loop breaks after the
        /// first match.
        /// </summary>
        private static bool IsTimeAlarm(AlarmItem aAlarmItem)
        {
            bool lTimeAlarm = false;
            foreach (Condition lCondition in aAlarmItem.Alarm.Conditions)
            {
                if (lCondition.ConditionItems.Any(lConditionItem => IsTimeCondition(lConditionItem, String.Empty)))
                    lTimeAlarm = true;
                if (lTimeAlarm)
                    break;
            }
            return lTimeAlarm;
        }

        /// <summary>
        /// Resets bounds to a default range per type: Int32 to 0..Int32.MaxValue, TimeSpan to
        /// Zero..MaxValue, Single or Boolean to float 0..1e9, Double to double 0..1e9; types
        /// outside these leave the bounds untouched.
        /// </summary>
        private static void SetBoundValuesFrom(BoundedConditionItem aBoundedItem, PerformanceVariable aPerformanceVariable)
        {
            if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(Int32)))
            {
                aBoundedItem.LowerValue = 0;
                aBoundedItem.UpperValue = Int32.MaxValue;
            }
            else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(TimeSpan)))
            {
                aBoundedItem.LowerValue = TimeSpan.Zero;
                aBoundedItem.UpperValue = TimeSpan.MaxValue;
            }
            else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(Single), typeof(Boolean)))
            {
                aBoundedItem.LowerValue = (float)0;
                aBoundedItem.UpperValue = (float)1000000000;
            }
            else if (IsTypeMatch(aBoundedItem, aPerformanceVariable, typeof(Double)))
            {
                aBoundedItem.LowerValue = (double)0;
                aBoundedItem.UpperValue = (double)1000000000;
            }
        }

        /// <summary>
        /// ORs the variable's type against each listed type, then rejects the match when LowerValue
        /// already has that type, so existing bounds of the right type are kept; e.g. an Int32
        /// variable whose LowerValue is a TimeSpan gets reset, one already holding an int does not.
        /// LowerValue must be non-null for GetType.
        /// </summary>
        private static bool IsTypeMatch(BoundedConditionItem aBoundedItem, PerformanceVariable aPerformanceVariable, params Type[] aTypesToMatch)
        {
            bool lIsTypeMatch =
                aTypesToMatch.Aggregate(false, (current, lType) => current || aPerformanceVariable.VariableType == lType);
            return lIsTypeMatch && !(aPerformanceVariable.VariableType == aBoundedItem.LowerValue.GetType());
        }

        protected Alarm EnumAlarmTemplate(Type enumType, string name)
        {
            var lAlarmTemplate = new Alarm();
            var lCondition = new Condition(mParent.StateData(0));
            // The value list starts with the first key ResourceEnumConverter returns, so the enum
            // must have at least one value.
            var lEnumList = new ArrayList { ResourceEnumConverter.GetValues(enumType).ToList()[0].Key };
            var lEnumConditionItem = new ListConditionItem(name, lEnumList, mParent.GetPropertyValue);
            lCondition.AddConditionItem(lEnumConditionItem);
            lAlarmTemplate.AddCondition(lCondition);
            lAlarmTemplate.AddAction(CreateColorAction());
            return lAlarmTemplate;
        }

        /// <summary>
        /// Five variables: phone state uses the enum template, while DNIS, ANI, Redirect and
        /// ExecutingCallflow share one ConstantTemplate instance and one
        /// VisualQAlarmItemCollection.
        /// </summary>
        protected virtual PerformanceVariable[] PerformanceVariables()
        {
            Alarm lTextTemplate = ConstantTemplate();
            Alarm lPhoneStateTemplate = EnumAlarmTemplate(typeof(ePrimeLineState),
                                                                  cPhoneState);
            var lVisualQAlarmItemCollection = new jaltaRen.WinForms.Monitors.VisualQAlarmItemCollection();
            var lPhoneStateAlarmItemCollection = new jaltaRen.WinForms.Monitors.EnumAlarmItemCollection();
            var lPerformanceVariables = new List<PerformanceVariable> {
                new PerformanceVariable(mResourceManager.GetString("Variable.PhoneState"),
                                                            cPhoneState,
                                                            typeof(ePrimeLineState),
                                                            lPhoneStateTemplate, true,
                                                            lPhoneStateAlarmItemCollection),
                new PerformanceVariable(mResourceManager.GetString("Variable.DNIS"),
                                                            cDNIS,
                                                            typeof(String),
                                                            lTextTemplate, true,
                                                            lVisualQAlarmItemCollection),
                new PerformanceVariable(mResourceManager.GetString("Variable.ANI"),
                                                            cANI,
                                                            typeof(String),
                                                            lTextTemplate, true,
                                                            lVisualQAlarmItemCollection),
                new PerformanceVariable(mResourceManager.GetString("Variable.Redirect"),
                                                            cRedirect,
                                                            typeof(String),
                                                            lTextTemplate, true,
                                                            lVisualQAlarmItemCollection),
                new PerformanceVariable(mResourceManager.GetString("Variable.ExecutingCallflow"),
                                                            cExecutingCallflow,
                                                            typeof(String),
                                                            lTextTemplate, true,
                                                            lVisualQAlarmItemCollection),
            };
            return lPerformanceVariables.ToArray();
        }

        /// <summary>
        /// These lookups use the default ordinal string comparison, so the field name must match
        /// exactly, including case.
        /// </summary>
        public bool IsEnumField(string aFieldName)
        {
            return mEnumFields.ContainsKey(aFieldName);
        }
        public bool IsStringField(string aFieldName)
        {
            return mStringFields.Contains(aFieldName);
        }

        public bool IsBoundedField(string aFieldName)
        {
            return mBoundedItemFields.Contains(aFieldName);
        }

        /// <summary>
        /// Rebuilds an item for the dialog, choosing its type from the original alarm's first
        /// condition and wrapping a clone of the alarm.
        /// </summary>
        protected virtual AlarmItem CreateMonitorAlarmItemFrom(Guid aDeviceID, Alarm aAlarm)
        {
            AlarmItem lAlarmItem;
            var lAlarm = (Alarm)aAlarm.Clone();
            IConditionItem[] lConditionItems = aAlarm.Conditions[0].ConditionItems;
            // A single list item is typed by alarm name: e.g. "PhoneState" gives an EnumAlarmItem
            // showing DisplayPhoneState, "DNIS" a VisualQAlarmItem, and unlisted names a
            // MonitorAlarmItem.
            if (lConditionItems.Length == 1 && lConditionItems[0] is ListConditionItem)
            {
                if (IsEnumField(aAlarm.AlarmName))
                    lAlarmItem = new jaltaRen.WinForms.Monitors.EnumAlarmItem(aDeviceID, lAlarm, aAlarm.AlarmName, mEnumFields[aAlarm.AlarmName]);
                else if (IsStringField(aAlarm.AlarmName))
                    lAlarmItem = new jaltaRen.WinForms.Monitors.VisualQAlarmItem(aDeviceID, lAlarm);
                else if (IsBoundedField(aAlarm.AlarmName))
                    lAlarmItem = new jaltaRen.WinForms.Monitors.CCSMonitors.AdherenceGridAlarmItem(aDeviceID, lAlarm);
                else
                    lAlarmItem = new jaltaRen.WinForms.Monitors.MonitorAlarmItem(aDeviceID, lAlarm);
            }
            else if(lConditionItems.Length == 1 && lConditionItems[0] is BoundedConditionItem)
            {
                // A single bounded item gives a plain MonitorAlarmItem; more than one item, or
                // another kind, falls through to StateMonitorAlarmItem.
                lAlarmItem = new jaltaRen.WinForms.Monitors.MonitorAlarmItem(aDeviceID, lAlarm);
            }
            else
            {
                lAlarmItem = new jaltaRen.WinForms.Monitors.StateMonitorAlarmItem(aDeviceID, lAlarm);
            }

            // Guid.Empty maps back to EntireMonitor scope, so AlarmCollectionFor files the item
            // under Guid.Empty again.
            if (aDeviceID == Guid.Empty)
                lAlarmItem.Scope = AlarmItemScope.EntireMonitor;

            return lAlarmItem;
        }

        /// <summary>
        /// Picks the item type from the variable's type: strings become VisualQAlarmItem, Boolean
        /// AdherenceGridAlarmItem, the phone state enum EnumAlarmItem, and anything else
        /// MonitorAlarmItem.
        /// </summary>
        protected virtual AlarmItem CreateAlarmItemFrom(Alarm aAlarm, Guid aDeviceId, PerformanceVariable aPerformanceVariable)
        {
            AlarmItem lAlarmItem = null;
            if (aPerformanceVariable.VariableType == typeof(String))
            {
                lAlarmItem = new jaltaRen.WinForms.Monitors.VisualQAlarmItem(aDeviceId, aAlarm);
            }
            else if (aPerformanceVariable.VariableType == typeof(Boolean))
            {
                lAlarmItem = new jaltaRen.WinForms.Monitors.CCSMonitors.AdherenceGridAlarmItem(aDeviceId, aAlarm);
            }
            else if (aPerformanceVariable.VariableType == typeof(ePrimeLineState))
            {
                // Phone state is the only enum variable built here, and its name is a key in
                // mEnumFields, so this branch supplies its display column.
                if (mEnumFields.ContainsKey(aPerformanceVariable.ActualName))
                {
                    lAlarmItem = new jaltaRen.WinForms.Monitors.EnumAlarmItem(aDeviceId,
                                                                         aAlarm,
                                                                         new jaltaRen.WinForms.CustomControls.EnumViewer<ePrimeLineState>().DataSource,
                                                                         aPerformanceVariable.ActualName,
                                                                         mEnumFields[aPerformanceVariable.ActualName]);
                }
            }
            else
            {
                lAlarmItem = new jaltaRen.WinForms.Monitors.MonitorAlarmItem(aDeviceId, aAlarm);
            }
            // Storing ActualName as AlarmName lets CreateMonitorAlarmItemFrom pick the item type
            // by name when these alarms are rebuilt for the dialog.
            lAlarmItem.Alarm.AlarmName = aPerformanceVariable.ActualName;
            return lAlarmItem;

        }

        #endregion // Methods
    }
}
