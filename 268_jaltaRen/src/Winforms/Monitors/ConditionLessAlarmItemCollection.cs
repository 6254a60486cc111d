/*
 * Typed indexer over AlarmItemCollection; assigning an entry replaces it and calls refilterList,
 * and reading a non-ConditionLessAlarmItem entry returns null.
 */
using jaltaRen.Alarms.Client;

namespace jaltaRen.WinForms.Monitors
{
    public class ConditionLessAlarmItemCollection : AlarmItemCollection
    {
        /// <summary>
        /// Indexer function
        /// </summary>
        public ConditionLessAlarmItem this[int index]
        {
            get { return base.InnerList[index] as ConditionLessAlarmItem; }
            set
            {
                base.InnerList[index] = value;
                base.refilterList();
            }
        }
    }
}
