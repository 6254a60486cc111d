/*
 * Narrows the inherited indexer to ChartAlarmItem: reading returns null for an entry of another
 * type, and writing replaces the entry and then calls refilterList.
 */
using jaltaRen.Alarms.Client;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.CCS.Data;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class ChartAlarmItemCollection : AlarmItemCollection
    {
        public new ChartAlarmItem this[int index]
        {
            get
            {
                return InnerList[index] as ChartAlarmItem;
            }

            set
            {
                InnerList[index] = value;
                refilterList();
            }
        }

    }
}
