/*
 * Collects the nonzero differences found for one device, keyed by property name, and logs them all
 * as a single warning.
 */
using System.Collections.Generic;
using System.Text;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public class ChangedDataSummary
    {
        public class ChangedDataItem
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        protected Dictionary<string, ChangedDataItem> differenceMap = new Dictionary<string, ChangedDataItem>();
        public Device Device { get; set; }
        public string RawRecord { get; set; }

        public void RegisterDifference(string property, int value)
        {
            // A zero is ignored rather than stored and never removes an existing entry. A later
            // value for the same property replaces the earlier one.
            if (value != 0)
            {
                differenceMap[property] = new ChangedDataItem() { Name = property, Value = value };
            }
        }

        public int Count
        {
            get { return differenceMap.Count; }
        }

        public IEnumerable<ChangedDataItem> Changes
        {
            get { return differenceMap.Values; }
        }

        public void LogUncreditedData()
        {
            if (Count > 0)
            {
                var sbUncrediteds = new StringBuilder();
                var isFirst = true;
                foreach (var change in Changes)
                {
                    // Builds name=value pairs separated by a comma and a space, with no separator
                    // before the first pair.
                    sbUncrediteds.AppendFormat("{0}{1}={2}", (isFirst ? "" : ", "), change.Name, change.Value);
                    isFirst = false;
                }

                // Needs Device and its MediaServer set whenever any difference was registered. The
                // warning is tagged with CallHistoryFactManager's type.
                Logger.Log(Level.Warning, new Token(typeof(CallHistoryFactManager)), "Missing crediting difference for {0} {1}-{2}: {3} -- Raw record: {4}", Device.GetType().Name, Device.MediaServer.ID, Device.ID, sbUncrediteds, RawRecord);
            }
        }
    }
}
