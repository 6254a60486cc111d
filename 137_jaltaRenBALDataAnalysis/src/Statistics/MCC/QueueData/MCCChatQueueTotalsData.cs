/*
 * Accumulates running queue totals for chat, adding abandon handling after the base totals logic.
 * CreditInterval first offers the record to the base class and stops if the base class credits it.
 * Otherwise it classifies an abandon by park time. Long abandons are counted once per message ID
 * through abandonChatList, and an entry is removed when a QCOMPLETE record for that message
 * arrives. Any credited abandon clears CurrentUnavailable and is forwarded to the Last15Mins and
 * Last60Mins windows.
 */
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCChatQueueTotalsData : MCCQueueTotalsData
    {
        /// <summary>
        /// Holds message IDs already counted as long abandons, so repeated abandon records for one
        /// chat peg AbandonedCount and TotalTTAbd only once.
        /// </summary>
        public List<string> abandonChatList = new List<string>();

        public MCCChatQueueTotalsData(Device queue, DateTime date)
            : base(queue, date)
        {
        }

        protected override bool CreditInterval(Queue queue, IRecord record)
        {
            //Peg calls for track statistics
            if (base.CreditInterval(queue, record))
            {
                // A record credited by the base class is not also examined as an abandon.
                return true;
            }

            // Handle interval records
            if (!record.IsMCC())
            {
                return false;
            }

            ALVOTORecord MCCRecord = record as ALVOTORecord;
            if (MCCRecord == null)
            {
                return false;
            }

            int parkTime = 0;
            bool PegCount = false;
            bool bPegged = false;
            if (MCCRecord.CreditAbandonned(queue, ref PegCount, ref parkTime))
            {
                if (parkTime < queue.ShortAbdn)
                {
                    // Short abandons are counted on every credited record, with no per-message
                    // check and regardless of PegCount.
                    ShortAbandonedCount++;
                }
                else
                {
                    if(!abandonChatList.Contains(MCCRecord.Parser.MessageID))
                    {
                        abandonChatList.Add(MCCRecord.Parser.MessageID);
                        AbandonedCount++;
                        TotalTTAbd += parkTime;

                        // Dang, don't forget to count it as serviced...
                        if (PegCount && (parkTime < queue.ServiceLevel))
                        {
                            // ServiceCount needs PegCount as well, while AbandonedCount and
                            // TotalTTAbd do not.
                            ServiceCount++;
                        }
                    }
                    if(abandonChatList.Contains(MCCRecord.Parser.MessageID)&&(MCCRecord.Parser.FunctionCode=="QCOMPLETE"))
                    {
                        // Dropping the ID on QCOMPLETE lets a later abandon of the same message ID
                        // be counted again and keeps the list from growing.
                        abandonChatList.Remove(MCCRecord.Parser.MessageID);
                    }

                }

                CurrentUnavailable = 0;
                bPegged = true;
            }

            if (bPegged)
            {
                // The rolling windows see only records that were pegged as abandons here; records
                // credited by the base class return before this point.
                Last15Mins.Credit(record, queue);
                Last60Mins.Credit(record, queue);
            }

            return bPegged;
        }

    }
}
