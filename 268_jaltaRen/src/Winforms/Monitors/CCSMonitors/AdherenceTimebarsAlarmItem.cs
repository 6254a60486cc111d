using jaltaRen.Alarms.Common;
using System;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{

    /// <summary>
    /// AdherenceTimebarsAlarmItem class handles the Alarm Item item setting
    /// and retrieval for Adherence monitor.
    /// </summary>
    public class AdherenceTimebarsAlarmItem : ConditionLessAlarmItem
    {
        /// <summary>
        /// Constructor for AdherenceTimebarsAlarmItem class
        /// <param name="deviceID">Device id of the item</param>
        /// <param name="alarm">Actual alarm item</param>
        /// </summary>
        public AdherenceTimebarsAlarmItem(Guid deviceID, Alarm alarm)
            : base(deviceID, alarm)
        {
        }
        /// <summary>
        /// Sets or returns the name of variable that can be used to detrmine
        /// perfomrance of the item in a peroformance monitor.
        /// </summary>
        public override string PerformanceVariableName
        {
            // Returns the first value of the condition item that tests
            // CurrentlyScheduledTimeEventID, or an empty string when no such item exists; only
            // Conditions[0] is searched.
            get
            {
                string pName = string.Empty;

                //Iterate through conditionitems
                Condition alarmCondition = (Condition)m_alarm.Conditions[0];
                foreach (IConditionItem item in alarmCondition.ConditionItems)
                {
                    // When several items test this property, the value of the last one wins.
                    if (item.PropertyToEvaluate.Equals("CurrentlyScheduledTimeEventID"))
                    {
                        ListConditionItem condItem = item as ListConditionItem;
                        pName = condItem.ValueList[0].ToString();
                    }
                }
                return pName;
            }
            set
            {
                // The value must parse as a Guid; the Guid constructor throws on any other format.
                Condition alarmCondition = (Condition)m_alarm.Conditions[0];
                foreach (IConditionItem item in alarmCondition.ConditionItems)
                {
                    if (item.PropertyToEvaluate.Equals("CurrentlyScheduledTimeEventID"))
                    {
                        // The item is removed and added back so the condition registers the new
                        // value list; its value list is replaced by the single new Guid.
                        alarmCondition.RemoveConditionItem(item);
                        ListConditionItem condItem = item as ListConditionItem;

                        condItem.ValueList.Clear();
                        condItem.ValueList.Add(new System.Guid(value));
                        alarmCondition.AddConditionItem(condItem);
                    }
                }
                OnItemChanged();
            }
        }
    }

    /// <summary>
    /// Adherence custom Acd collection
    /// </summary>
    public class AdherenceTimebarsAlarmItemCollection : ConditionLessAlarmItemCollection
    {
        /// <summary>
        /// Typed indexer that hides the base one; a stored item of another type reads back as null.
        /// </summary>
        public new AdherenceTimebarsAlarmItem this[int index]
        {
            get
            {
                return (InnerList[index] as AdherenceTimebarsAlarmItem);
            }
            set
            {
                InnerList[index] = value;
                // The filtered view is rebuilt after every assignment so it stays in step with
                // InnerList.
                this.refilterList();
            }

        }
    }
}
