/*
 * Holds a report's capability flags, device type number and key as plain settable properties with
 * no logic, so unset values stay false, zero or null.
 */
namespace BackupRestorer.Transformations
{
    class ReportProperties
    {
        public bool SupportsAGP
        {
            get;
            set;
        }

        public bool SupportsIntervals
        {
            get;
            set;
        }

        public bool SupportsByPeriod
        {
            get;
            set;
        }

        public bool SupportsOverMidnight
        {
            get;
            set;
        }

        public int DeviceType
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing checks this value, so it may be null or empty.
        /// </summary>
        public string ReportKey
        {
            get;
            set;
        }
    }
}
