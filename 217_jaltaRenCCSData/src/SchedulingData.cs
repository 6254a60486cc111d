using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// The scheduling data of this process, one instance: the time events and the configuration the
    /// CCS business objects read, and the list of primary time events over the time event tables.
    /// </summary>
    public partial class SchedulingData
    {
        private static readonly SchedulingData s_instance = new SchedulingData();

        private SchedulingData()
        {
            TimeEventData = new TimeEventData();
            ConfigurationData = new ConfigurationData();
            PrimaryTimeEventList = new PrimaryTimeEventList<PrimaryTimeEvent>(TimeEventData.tblPrimaryTimeEvent, TimeEventData.tblEmbeddedTimeEvent);
        }

        public static SchedulingData Instance => s_instance;

        public TimeEventData TimeEventData { get; }

        public ConfigurationData ConfigurationData { get; }

        public PrimaryTimeEventList<PrimaryTimeEvent> PrimaryTimeEventList { get; }
    }
}
