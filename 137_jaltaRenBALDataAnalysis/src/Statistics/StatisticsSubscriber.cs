/*
 * Statistics subscriber that reloads its event registrations around the base Load and, once the
 * base class accepts a record for crediting, sends it on by record type.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class StatisticsSubscriber : Subscriber
    {
        public StatisticsSubscriber(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
        }

        public override bool Load()
        {
            // Deregistering before the base load and registering only on success means a failed
            // load leaves no events registered.
            DeregisterEvents();

            bool result = base.Load();
            if (result)
            {
                RegisterEvents();
            }

            return result;
        }

        public override bool Flush()
        {
            if (!base.Flush()) return false;

            return true;
        }

        /// <summary>
        /// Returns false only when the base class rejects the record; otherwise true, even for
        /// unknown record types, which are only logged as warnings. ACD is tested before SMDR.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (!base.CreditDevice(record)) return false;

            if (RecordHelper.IsACD(record))
            {
                CreditACD(record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(record))
            {
                CreditSMDR(record);
            }
            else
            {
                Logger.Log(Level.Warning, "Unknown Record Type: " + record.RecordType.ToString());
            }

            return true;
        }

        private void CreditACD(IACDRecord record)
        {
        }

        private void CreditSMDR(IRecord record)
        {
        }

        private void DeregisterEvents()
        {
        }

        private void RegisterEvents()
        {
        }
    }
}
