using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    public class VoiceIQDNISIntervalData : DNISIntervalData
    {
        /// <summary>Initialize DNIS interval data.</summary>
        /// <param name="dnis">The DNIS that owns this interval.</param>
        /// <param name="date">The date of the interval.</param>
        public VoiceIQDNISIntervalData(StatsDNIS dnis, DateTime date) : base(dnis, date) { }


        /// <summary>Returns true if any of the records are IQ type</summary>
        /// <param name="record">The record to check, together with its previous, next and associated records.</param>
        /// <returns>True if any of the records are IQ type; otherwise, false.</returns>
        private bool IsIQRecord(IRecord record)
        {
            // Collects the whole chain reachable from the record. The list grows while it is
            // walked, so records added by one step are themselves expanded later; the Contains
            // checks stop a loop when previous and next records point back at each other.
            List<IRecord> relatedRecords = new List<IRecord>();

            //we have to find all of the records, look for previous/next records
            relatedRecords.Add(record);
            for (int recIndex = 0; recIndex < relatedRecords.Count; recIndex++)
            {
                // Only SMDR records carry links; any other record stays in the list without being
                // expanded.
                ISMDRRecord smdrRec = relatedRecords[recIndex] as ISMDRRecord;
                if (smdrRec != null)
                {
                    ISMDRRecord prevRec = smdrRec.PreviousRecord;
                    if (prevRec != null && !relatedRecords.Contains(prevRec))
                        relatedRecords.Add(prevRec);

                    ISMDRRecord nextRec = smdrRec.NextRecord;
                    if (nextRec != null && !relatedRecords.Contains(nextRec))
                        relatedRecords.Add(nextRec);

                    if (smdrRec.AssociatedCall != null)
                    {
                        foreach (ISMDRRecord associatedRec in smdrRec.AssociatedCall.RecordList)
                        {
                            if (!relatedRecords.Contains(associatedRec))
                                relatedRecords.Add(associatedRec);
                        }
                    }
                }
            }

            //actual algo
            bool wasIQ = false;
            // This loop casts every entry to ISMDRRecord, so a list holding a non-SMDR record
            // throws here.
            foreach (ISMDRRecord rec in relatedRecords)
            {
                if (rec.CalledParty != null)
                {
                    VoiceExtn called = rec.CalledParty as VoiceExtn;
                    if (called != null)
                    {
                        // A call counts as IQ if any record in the chain reached an extension of
                        // type IQ or IQSvpd, not just the record being credited.
                        if (called.ExtensionType == jaltaRen.Configuration.BusinessObjects.ExtensionType.IQ ||
                            called.ExtensionType == jaltaRen.Configuration.BusinessObjects.ExtensionType.IQSvpd)
                        {
                            wasIQ = true;
                            break;
                        }
                    }
                }
            }

            // Now clear the list...
            relatedRecords.Clear();

            return wasIQ;
        }

        /// <summary>
        /// Non-IQ calls never reach the base crediting, so these totals only hold calls that
        /// touched an IQ port.
        /// </summary>
        protected override bool CreditIntervalSMDR(IRecord record)
        {
            return IsIQRecord(record) && base.CreditIntervalSMDR(record);
        }

        /// <summary>Save any uncommitted data to disk.</summary>
        /// <returns>True if successful.</returns>
        public override bool Flush()
        {
            // For deleted queues, don't write to the DB
            if (Device != null && Device.StatisticManager != null && Device.StatisticManager.VoiceDeviceStatStream == null)
                return false;

            // Dirty is cleared only when the write succeeds, so a failed update is retried on the
            // next flush; the method still returns true in that case.
            if (Dirty)
            {
                if (Device.StatisticManager.VoiceDeviceStatStream.UpdateIQDNISByPeriodStats(this))
                    Dirty = false;
            }

            return true;
        }
    }
}
