/*
 * Translates between the numeric state codes stored in an alarm's first condition and the text
 * labels a monitor edits, for agent states, extension states and Make Busy reason codes. Each item
 * finds its condition items by their PropertyToEvaluate name: "EventState" holds the state list,
 * "TimeInState" holds the bounds and "MakeBusyCode" holds the reason code. The setters of
 * PerformanceVariableName, LowerBound and UpperBound remove the matching item, change it, add it
 * back and then call OnItemChanged. ExtensionStateMonitorAlarmItem keeps the inherited property
 * logic but swaps both conversions. ReasonCodeMonitorAlarmItem replaces the property to also carry
 * a reason code. The three collections give typed indexed access and refilter after each
 * assignment.
 */
using System;
using System.Collections;
using System.Data;
using jaltaRen.Alarms.Common;
using System.Collections.Generic;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

using jaltaRen.Alarms.Client;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Implements an item for monitoring a ACD's state.
    /// </summary>
    public class StateMonitorAlarmItem : MonitorAlarmItem
    {
        #region State Codes

        /// <summary>
        /// Codes stored in the "EventState" value list, boxed as sbyte. The two conversion methods
        /// map each code to one label and back. Values 14 to 16 have no constant here, so a stored
        /// 15 converts to an empty label.
        /// </summary>
        private const sbyte STATE_UNKNOWN = 0;
        private const sbyte STATE_OFFHOOK = 1;
        private const sbyte STATE_AVAILABLE = 2;
        private const sbyte STATE_ACD = 3;
        private const sbyte STATE_ACD_HOLD = 4;
        private const sbyte STATE_NON_ACD = 5;
        private const sbyte STATE_NON_ACD_HOLD = 6;
        private const sbyte STATE_OUTBOUND = 7;
        private const sbyte STATE_OUTBOUND_HOLD = 8;
        private const sbyte STATE_UNAVAILABLE = 9;
        private const sbyte STATE_WORKTIMER = 10;
        private const sbyte STATE_MAKEBUSY = 11;
        private const sbyte STATE_RINGING = 12;
        private const sbyte STATE_SYSTEM_MAKEBUSY = 13;
        private const sbyte STATE_LOGGEDINNOTPRESENT = 17;

        #endregion State Codes

        /// <summary>
        /// Constructs a StateMonitorAlarmItem with the specified device ID and Alarm.
        /// </summary>
        /// <param name="deviceID">The device ID of the DVO the alarm is for.</param>
        /// <param name="alarm">The alarm to be monitored.</param>
        public StateMonitorAlarmItem(Guid deviceID, Alarm alarm)
            : base(deviceID, alarm)
        {
        }

        /// <see cref="MonitorAlarmItem.PerformanceVariableName"/>
        public override string PerformanceVariableName
        {
            // Scans every item of the condition. If several "EventState" items have values, the
            // last one sets the label. Only the first value in its list is converted, so a list
            // holding 3 and 4 reads as "ACD".
            get
            {
                string strPerfVarName = string.Empty;
                // Only the first condition of the alarm is read or edited by any member of these
                // classes.
                Condition condition = m_alarm.Conditions[0];
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem.PropertyToEvaluate.Equals("EventState"))
                    {
                        // The cast assumes each "EventState" item is a ListConditionItem; any
                        // other type throws InvalidCastException.
                        ListConditionItem listConditionItem = (ListConditionItem)conditionItem;
                        // An empty ValueList is skipped, because the conversion reads index 0
                        // without checking.
                        if (listConditionItem.ValueList.Count > 0)
                        {
                            strPerfVarName = getStringFromStateList(listConditionItem.ValueList);
                        }
                    }
                }

                return strPerfVarName;
            }
            // Writes the code for the label into each "EventState" item through the virtual
            // conversion, so "ACD Hold" stores 4 here and 73 in ExtensionStateMonitorAlarmItem.
            set
            {
                Condition condition = m_alarm.Conditions[0];
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem.PropertyToEvaluate.Equals("EventState"))
                    {
                        // The item is removed, cleared, refilled and added back in that order; the
                        // bound setters below use the same sequence.
                        condition.RemoveConditionItem(conditionItem);
                        ListConditionItem listConditionItem = (ListConditionItem)conditionItem;
                        listConditionItem.ValueList.Clear();
                        // A label that matches no known state leaves the list empty. The getter
                        // then shows no label for it.
                        listConditionItem.ValueList.AddRange(getStateListFromString(value));
                        condition.AddConditionItem(listConditionItem);
                    }
                }
                // Called even when no "EventState" item was found and nothing in the alarm
                // changed.
                OnItemChanged();
            }
        }

        /// <see cref="MonitorAlarmItem.LowerBound"/>
        public override object LowerBound
        {
            get 
            {
                // Both bounds live on the "TimeInState" item. With no such item, both read as
                // null.
                BoundedConditionItem bounded = GetBoundedConditionItemFrom(m_alarm.Conditions[0]);
                if (bounded == null)
                {
                    return (null);
                }

                return (bounded.LowerValue); 
            }
            set 
            {
                Condition condition = m_alarm.Conditions[0];
                // With no "TimeInState" item the value is dropped, yet OnItemChanged still runs.
                BoundedConditionItem bounded = GetBoundedConditionItemFrom(condition);
                if (bounded != null)
                {
                    condition.RemoveConditionItem(bounded);
                    bounded.LowerValue = value;
                    condition.AddConditionItem(bounded);
                }
                OnItemChanged();
            }
        }

        /// <see cref="MonitorAlarmItem.UpperBound"/>
        public override object UpperBound
        {
            get 
            {
                BoundedConditionItem bounded = GetBoundedConditionItemFrom(m_alarm.Conditions[0]);
                if (bounded == null)
                {
                    return (null);
                }

                return (bounded.UpperValue);
            }
            set
            {
                Condition condition = m_alarm.Conditions[0];
                BoundedConditionItem bounded = GetBoundedConditionItemFrom(condition);
                if (bounded != null)
                {
                    condition.RemoveConditionItem(bounded);
                    // Only the upper value changes; the lower value stays on the same item object.
                    bounded.UpperValue = value;
                    condition.AddConditionItem(bounded);
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Only the alarm is cloned; the device ID is shared with the copy. Subclasses override
        /// this so that the copy keeps their own type.
        /// </summary>
        public override object Clone()
        {
            return (new StateMonitorAlarmItem(DeviceID, m_alarm.Clone() as Alarm));
        }
        #region Private Members

        /// <summary>
        /// Used by internal routines to extract a bounded condition item from an Alarm condition.
        /// </summary>
        /// <param name="aConditionItem">The condition to be crawled and inspected for bounded items.</param>
        /// <returns>null is returned if a bounded condition item is not present.  Else, the found bounded item is returned.</returns>
        static private BoundedConditionItem GetBoundedConditionItemFrom(Condition aConditionItem)
        {
            // Returns the last "TimeInState" item, because the loop does not stop at the first
            // match. The cast throws if that item is not a BoundedConditionItem.
            BoundedConditionItem boundedItem = null;
            foreach (IConditionItem cItem in aConditionItem.ConditionItems)
            {
                if (cItem.PropertyToEvaluate.Equals("TimeInState"))
                {
                    boundedItem = (BoundedConditionItem)cItem;
                }
            }
            return (boundedItem);
        }
        /// <summary>
        /// Unboxes the first list entry as sbyte, so an entry boxed as another numeric type, such
        /// as int, throws InvalidCastException. A code with no case returns the empty string.
        /// </summary>
        protected virtual string getStringFromStateList(IList stateList)
        {
            string convertedString = string.Empty;
            switch ((sbyte)stateList[0])
            {
                case STATE_ACD:
                    convertedString = "ACD";
                    break;
                case STATE_ACD_HOLD:
                    convertedString = "ACD Hold";
                    break;
                case STATE_AVAILABLE:
                    convertedString = "Idle";
                    break;
                case STATE_LOGGEDINNOTPRESENT:
                    convertedString = "Logged In Not Present";
                    break;
                case STATE_NON_ACD:
                    convertedString = "Non ACD";
                    break;
                case STATE_NON_ACD_HOLD:
                    convertedString = "Non ACD Hold";
                    break;
                case STATE_OUTBOUND:
                    convertedString = "Outbound";
                    break;
                case STATE_OUTBOUND_HOLD:
                    convertedString = "Outbound Hold";
                    break;
                case STATE_RINGING:
                    convertedString = "Ringing";
                    break;
                case STATE_MAKEBUSY:
                    convertedString = "Make Busy";
                    break;
                case STATE_SYSTEM_MAKEBUSY:
                    convertedString = "System Make Busy";
                    break;
                case STATE_WORKTIMER:
                    convertedString = "Work Timer";
                    break;
                case STATE_UNAVAILABLE:
                    convertedString = "DND";
                    break;
                case STATE_UNKNOWN:
                    convertedString = "Unknown";
                    break;
                case STATE_OFFHOOK:
                    convertedString = "Logged Off";
                    break;
            }

            return convertedString;
        }
        /// <summary>
        /// Inverse of getStringFromStateList. It returns a list with at most one code, trying an
        /// exact label match first.
        /// </summary>
        protected virtual ArrayList getStateListFromString(string input)
        {
            ArrayList result = new ArrayList();
            switch (input)
            { 
                case "ACD":
                    result.Add(STATE_ACD);
                    break;
                case "ACD Hold":
                    result.Add(STATE_ACD_HOLD);
                    break;
                case "Idle":
                    result.Add(STATE_AVAILABLE);
                    break;
                case "Logged In Not Present":
                    result.Add(STATE_LOGGEDINNOTPRESENT);
                    break;
                case "Non ACD":
                    result.Add(STATE_NON_ACD);
                    break;
                case "Non ACD Hold":
                    result.Add(STATE_NON_ACD_HOLD);
                    break;
                case "Outbound":
                    result.Add(STATE_OUTBOUND);
                    break;
                case "Outbound Hold":
                    result.Add(STATE_OUTBOUND_HOLD);
                    break;
                case "Ringing":
                    result.Add(STATE_RINGING);
                    break;
                case "Make Busy":
                    result.Add(STATE_MAKEBUSY);
                    break;
                case "System Make Busy":
                    result.Add(STATE_SYSTEM_MAKEBUSY);
                    break;
                case "Work Timer":
                    result.Add(STATE_WORKTIMER);
                    break;
                case "DND":
                    result.Add(STATE_UNAVAILABLE);
                    break;
                case "Unknown":
                    result.Add(STATE_UNKNOWN);
                    break;
                case "Logged Off":
                    result.Add(STATE_OFFHOOK);
                    break;
                default:
                    // Labels that only contain a known name fall back here: "Make Busy Reason Code
                    // - X" gives 11 and "DND - X" gives 9. "Make Busy" is tested first, so a label
                    // containing both gives 11. Any other text, including the empty string, gives
                    // an empty list.
                    if (input.Contains("Make Busy"))
                    {
                        result.Add(STATE_MAKEBUSY);
                    }
                    else if (input.Contains("DND"))
                    {
                        result.Add(STATE_UNAVAILABLE);
                    }
                    break;
            }
                
            return result;
        }
        #endregion Private Members
    }


    /// <summary>
    /// Extension devices use their own codes, 60 to 73, in place of the base ones. Both conversions
    /// are overridden, so the inherited PerformanceVariableName reads and writes these codes.
    /// </summary>
    public class ExtensionStateMonitorAlarmItem : StateMonitorAlarmItem
    {
        #region State Codes

        private const sbyte STATE_UNKNOWN = 60;
        private const sbyte STATE_ONHOOK = 61;
        private const sbyte STATE_OFFHOOK = 62;
        private const sbyte STATE_OFFHOOK_IN_NON_ACD = 63;
        private const sbyte STATE_OFFHOOK_IN_NON_ACD_MERGED = 64;
        private const sbyte STATE_OUTBOUND = 65;
        private const sbyte STATE_OUTBOUND_HOLD = 66;
        private const sbyte STATE_UNAVAILABLE = 67;
        private const sbyte STATE_ONHOOK_WITH_NOTIFICATION = 68;
        private const sbyte STATE_OFFHOOK_IN_ACD_ARC_CAM_AVA = 69;
        private const sbyte STATE_CAMP_ON = 70;
        private const sbyte STATE_SET_FORWARDING = 71;
        private const sbyte STATE_OFFHOOK_IN_ACD = 72;
        private const sbyte STATE_OFFHOOK_IN_ACD_MERGED = 73;

        #endregion State Codes

        public ExtensionStateMonitorAlarmItem(Guid deviceID, Alarm alarm)
            : base(deviceID, alarm)
        {
        }

        public override object Clone()
        {
            return (new ExtensionStateMonitorAlarmItem(DeviceID, m_alarm.Clone() as Alarm));
        }

        /// <summary>
        /// Unlike the base conversion, an unmatched code gives "Unknown", so this never returns an
        /// empty label. Some labels match base labels but map to different codes: "Idle" is 2 in
        /// the base and 62 here.
        /// </summary>
        protected override string getStringFromStateList(IList stateList)
        {
            string convertedString;
            switch ((sbyte)stateList[0])
            {
                case STATE_OFFHOOK:
                    convertedString = "Idle";
                    break;
                case STATE_OFFHOOK_IN_ACD:
                    convertedString = "ACD";
                    break;
                case STATE_OFFHOOK_IN_NON_ACD:
                    convertedString = "Non ACD";
                    break;
                case STATE_OFFHOOK_IN_ACD_MERGED:
                    convertedString = "ACD Hold";
                    break;
                case STATE_OFFHOOK_IN_NON_ACD_MERGED:
                    convertedString = "Non ACD Hold";
                    break;
                case STATE_OUTBOUND:
                    convertedString = "Outbound";
                    break;
                case STATE_OUTBOUND_HOLD:
                    convertedString = "Outbound Hold";
                    break;
                case STATE_ONHOOK_WITH_NOTIFICATION:
                    convertedString = "Ringing";
                    break;
                case STATE_UNAVAILABLE:
                    convertedString = "DND";
                    break;
                case STATE_UNKNOWN:
                    convertedString = "Unknown";
                    break;
                case STATE_ONHOOK:
                    convertedString = "Logged Off";
                    break;
                case STATE_CAMP_ON:
                    convertedString = "Camp On";
                    break;
                case STATE_SET_FORWARDING:
                    convertedString = "Forwarded to";
                    break;
                case STATE_OFFHOOK_IN_ACD_ARC_CAM_AVA:
                    convertedString = "Off hook";
                    break;
                default:
                    convertedString = "Unknown";
                    break;
            }

            return convertedString;
        }

        /// <summary>
        /// Each input yields exactly one code. Unmatched text, including the empty string, gives
        /// 60. A label set through PerformanceVariableName therefore always reads back as a label:
        /// "Camp On" gives 70 and reads back as "Camp On", while "X" gives 60 and reads back as
        /// "Unknown".
        /// </summary>
        protected override ArrayList getStateListFromString(string input)
        {
            ArrayList result = new ArrayList();
            switch (input)
            {
                case "Idle":
                    result.Add(STATE_OFFHOOK);
                    break;
                case "ACD":
                    result.Add(STATE_OFFHOOK_IN_ACD);
                    break;
                case "ACD Hold":
                    result.Add(STATE_OFFHOOK_IN_ACD_MERGED);
                    break;
                case "Non ACD":
                    result.Add(STATE_OFFHOOK_IN_NON_ACD);
                    break;
                case "Non ACD Hold":
                    result.Add(STATE_OFFHOOK_IN_NON_ACD_MERGED);
                    break;
                case "Outbound":
                    result.Add(STATE_OUTBOUND);
                    break;
                case "Outbound Hold":
                    result.Add(STATE_OUTBOUND_HOLD);
                    break;
                case "Ringing":
                    result.Add(STATE_ONHOOK_WITH_NOTIFICATION);
                    break;
                case "DND":
                    result.Add(STATE_UNAVAILABLE);
                    break;
                case "Unknown":
                    result.Add(STATE_UNKNOWN);
                    break;
                case "Logged Off":
                    result.Add(STATE_ONHOOK);
                    break;
                case "Camp On":
                    result.Add(STATE_CAMP_ON);
                    break;
                case "Forwarded to":
                    result.Add(STATE_SET_FORWARDING);
                    break;
                case "Off hook":
                    result.Add(STATE_OFFHOOK_IN_ACD_ARC_CAM_AVA);
                    break;
                default:
                    result.Add(STATE_UNKNOWN);
                    break;
            }
            return result;
        }
    }


    /// <summary>
    /// Implements an item for monitoring Make Busy and DND reason codes.
    /// </summary>
    public class ReasonCodeMonitorAlarmItem : StateMonitorAlarmItem
    {
        /// <summary>
        /// Constructs a ReasonCodeMonitorAlarmItem with the specified device ID and Alarm.
        /// </summary>
        /// <param name="deviceID">The device ID of the DVO the alarm is for.</param>
        /// <param name="alarm">The alarm to be monitored.</param>
        public ReasonCodeMonitorAlarmItem(Guid deviceID, Alarm alarm)
            : base(deviceID, alarm)
        {
            // These are starting values until the PerformanceVariableName getter reads the code
            // from the alarm. The setter writes Code into the alarm as it stands, so Code must be
            // set before the label.
            Code = -2;
            Name = string.Empty;
        }

        /// <summary>
        /// Written into the "MakeBusyCode" list by the PerformanceVariableName setter, and
        /// overwritten from the alarm by its getter.
        /// </summary>
        public sbyte Code
        {
            get;
            set;
        }
        /// <see cref="MonitorAlarmItem.PerformanceVariableName"/>
        public override string PerformanceVariableName
        {
            // Reading has side effects: each "MakeBusyCode" item sets Code and Name, and the last
            // one read wins. The label comes from configuration, so code 5 gives "Make Busy Reason
            // Code - " followed by the name configured for 5.
            get
            {
                string strPerfVarName = string.Empty;
                Condition condition = m_alarm.Conditions[0];
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem.PropertyToEvaluate.Equals("MakeBusyCode"))
                    {
                        ListConditionItem listConditionItem = (ListConditionItem)conditionItem;
                        // Reads only the first value and expects it boxed as sbyte.
                        sbyte reasonCode = (sbyte)listConditionItem.ValueList[0];
                        Code = reasonCode;
                        Name = getReasonCodeString(reasonCode);
                        strPerfVarName = Name;
                    }
                }

                return strPerfVarName;
            }
            // Stores the label in Name and rewrites two condition items. The "EventState" list
            // gets the state derived from the label text. The "MakeBusyCode" list gets the current
            // Code, which the label does not change.
            set
            {
                Name = value;
                Condition condition = m_alarm.Conditions[0];
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem.PropertyToEvaluate.Equals("EventState"))
                    {
                        condition.RemoveConditionItem(conditionItem);
                        ListConditionItem listConditionItem = (ListConditionItem)conditionItem;
                        // stateString stays empty when the label names none of the checked states.
                        // The base conversion then finds no match and leaves the state list empty.
                        string stateString = string.Empty;
                        // does the string indicate an SMB?
                        if (value.Contains("Reseize Timer"))
                        {
                            // A label containing "Reseize Timer" is stored as System Make Busy,
                            // code 13.
                            stateString = "System Make Busy";
                        }
                        else if (value.Contains("System Make Busy"))
                        {
                            // Tested before the plain Make Busy check below, because "System Make
                            // Busy" also contains "Make Busy".
                            stateString = "System Make Busy";
                        }
                        // no? is it an MB?
                        else if (value.Contains("Make Busy"))
                        {
                            stateString = "Make Busy";
                        }
                        // no? is it a DOND?
                        else if (value.Contains("DND"))
                        {
                            stateString = "DND";
                        }
                        listConditionItem.ValueList.Clear();
                        // Uses the StateMonitorAlarmItem conversion, since this class does not
                        // override it: "Make Busy" gives 11, "System Make Busy" 13 and "DND" 9.
                        listConditionItem.ValueList.AddRange(getStateListFromString(stateString));
                        condition.AddConditionItem(listConditionItem);
                    }
                    if (conditionItem.PropertyToEvaluate.Equals("MakeBusyCode"))
                    {
                        condition.RemoveConditionItem(conditionItem);
                        ListConditionItem listConditionItem = (ListConditionItem)conditionItem;
                        listConditionItem.ValueList.Clear();
                        // Code is boxed as sbyte, matching the cast the getter applies to
                        // ValueList[0].
                        listConditionItem.ValueList.Add(Code);
                        condition.AddConditionItem(listConditionItem);
                    }
                }
                OnItemChanged();
            }
        }

        /// <summary>
        /// Label of the reason code, set by both the getter and the setter of
        /// PerformanceVariableName.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Code and Name are copied after construction because the constructor resets them to -2
        /// and an empty string.
        /// </summary>
        public override object Clone()
        {
            ReasonCodeMonitorAlarmItem copy = new ReasonCodeMonitorAlarmItem(DeviceID, m_alarm.Clone() as Alarm);
            copy.Code = Code;
            copy.Name = Name;
            return (copy);
        }

        /// <summary>
        /// Orders items by lower bound, but only when both bounds are of the same type. A null
        /// lower bound on the other item leaves the bounds uncompared.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // Worked cases: an int lower bound of 30 against one of 60 gives a negative result.
            // Equal bounds, bounds of different types, or a null bound on either side give 0
            // against another ReasonCodeMonitorAlarmItem and 1 against any other monitor item, so
            // reason-code items sort after those on ties. An object that is not a MonitorAlarmItem
            // gives 0.
            int result = 0;

            if (obj is MonitorAlarmItem)
            {
                MonitorAlarmItem otherItem = obj as MonitorAlarmItem;

                if (LowerBound is IComparable && otherItem.LowerBound != null &&
                    LowerBound.GetType() == otherItem.LowerBound.GetType())
                {
                    IComparable lhs = LowerBound as IComparable;
                    result = lhs.CompareTo(otherItem.LowerBound);
                }

                if (result == 0 && !(obj is ReasonCodeMonitorAlarmItem))
                {
                    result = 1;
                }

            }
            return result;
        }
        private static string getReasonCodeString(sbyte code)
        {
            // Reads application configuration on every call. Each row's Reporting text is parsed
            // as sbyte, which throws FormatException or OverflowException for text that is not a
            // whole number from -128 to 127.
            ApplicationData configData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
            DataRowCollection reasonCodeRows = configData.tblConfig_MakeBusyReasonCode.Rows;
            string reasonCodeName = string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (ApplicationData.tblConfig_MakeBusyReasonCodeRow row in reasonCodeRows)
            {
                // The first matching row wins because of the break.
                if (sbyte.Parse(row.Reporting) == code)
                {
                    reasonCodeName = row.Name;
                    break;
                }
            }
            // With no matching row the result ends after the dash, as "Make Busy Reason Code - ".
            // That text still contains "Make Busy", so passing it back to the setter stores state
            // 11.
            sb.Append("Make Busy Reason Code - " + reasonCodeName);

            return sb.ToString();
        }
    }

    /// <summary>
    /// Typed indexer over the inherited InnerList. The getter returns null for an element that is
    /// not a MonitorAlarmItem.
    /// </summary>
    public class MonitorAlarmItemCollection : AlarmItemCollection
    {
        public new MonitorAlarmItem this[int index]
        {
            get
            {
                MonitorAlarmItem item = InnerList[index] as MonitorAlarmItem;
                return item;
            }
            set
            {
                // The slot is replaced before refilterList runs, so the refilter sees the new
                // item.
                InnerList[index] = value;
                refilterList();
            }
        }
    }

    /// <summary>
    /// Same pattern for reason-code items; an element of any other type reads as null.
    /// </summary>
    public class ReasonCodeMonitorAlarmItemCollection : AlarmItemCollection
    {
        public new ReasonCodeMonitorAlarmItem this[int index]
        {
            get
            {
                return InnerList[index] as ReasonCodeMonitorAlarmItem;
            }
            set
            {
                InnerList[index] = value;
                refilterList();
            }
        }
    }

    /// <summary>
    /// Same pattern for extension items. A plain StateMonitorAlarmItem stored here reads as null,
    /// because the cast targets the derived type.
    /// </summary>
    public class ExtensionMonitorAlarmItemCollection : AlarmItemCollection
    {
        public new ExtensionStateMonitorAlarmItem this[int index]
        {
            get
            {
                return InnerList[index] as ExtensionStateMonitorAlarmItem;
            }
            set
            {
                InnerList[index] = value;
                refilterList();
            }
        }
    }
}
