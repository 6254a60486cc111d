/*
 * Keeps one row per carrier plan in a static dictionary keyed by the costed record's CarrierPKey,
 * so repeated calls for the same carrier reuse one instance. Each new row takes the dictionary's
 * current count as PKey. It looks up its carrier and rate names by linear scans of the global
 * configuration tables.
 */
using jaltaRen.BAL.DataAnalysis.Interfaces;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
    public class DimCarrierInfoRow : CSVRow
    {
        public int PKey;

        public string CarrierName { get; private set; }
        public string CarrierRateName { get; private set; }

        static Dictionary<Guid, DimCarrierInfoRow> dimCarrierInfoRows = new Dictionary<Guid, DimCarrierInfoRow>();

        public bool HasBeenWrittenToFile = false;

        private static int NumberOfCarriers
        {
            get
            {
                return dimCarrierInfoRows.Count;
            }
        }

        /// <summary>
        /// PKey is read before this row is stored, so the first carrier gets 0, the second 1, and
        /// so on; the constructor is private, so only GetRow adds entries.
        /// </summary>
        private DimCarrierInfoRow(ISMDRRecord record)
        {
            PKey = NumberOfCarriers;
            CarrierName = GetCarrierName(record);
            CarrierRateName = GetCarrierRateName(record);

            dimCarrierInfoRows[record.CostedRecord.CarrierPKey] = this;
        }

        private static string GetCarrierRateName(ISMDRRecord record)
        {
            foreach (tblConfig_CA_RateRow carrierRateRow in BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_CA_Rate)
            {
                if (carrierRateRow.Pkey == record.CostedRecord.CarrierCallRatePKey)
                {
                    return carrierRateRow.Name;
                }
            }

            // An unmatched rate key gives an empty name rather than null.
            return "";
        }

        private static string GetCarrierName(ISMDRRecord record)
        {
            foreach (tblConfig_CA_CarrierPlanRow carrierRow in BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_CA_CarrierPlan)
            {
                if (carrierRow.Pkey == record.CostedRecord.CarrierPKey)
                {
                    return carrierRow.Name;
                }
            }

            return "";
        }

        public static DimCarrierInfoRow GetRow(ISMDRRecord record)
        {
            // Records that were not costed, or that carry Guid.Empty as carrier key, get no row,
            // so callers must handle null.
            if (record.CostedRecord == null || record.CostedRecord.CarrierPKey == Guid.Empty)
            {
                return null;
            }

            if (dimCarrierInfoRows.ContainsKey(record.CostedRecord.CarrierPKey))
            {
                return dimCarrierInfoRows[record.CostedRecord.CarrierPKey];
            }

            return new DimCarrierInfoRow(record);
        }

        public override string ToCSVString()
        {
            // Sets HasBeenWrittenToFile as a side effect, letting holders of the shared instance
            // tell whether it was already output.
            this.HasBeenWrittenToFile = true;
            return this.PKey + "\t" + CarrierName + "\t" + CarrierRateName;
        }
    }
}
