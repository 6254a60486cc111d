using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Common;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Collection of AlarmItem objects, extended for use in datasource alarms.
    /// </summary>
    public class EnumAlarmItemCollection : AlarmItemCollection
    {
        /// <summary>
        /// Indexer for this instance.
        /// </summary>
        new public EnumAlarmItem this[int index]
        {
            get
            {
                return this.InnerList[index] as EnumAlarmItem;
            }
            // Setting an item replaces the entry in place and then re-filters the list, so the
            // change takes effect straight away.
            set
            {
                this.InnerList[index] = value;
                this.refilterList();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EnumAlarmItemCollection()
            : base()
        {
        }
    }
}
