/*
 * Decides which spectra an MCC record feeds for one queue, and creates spectrum intervals of a
 * class that matches the queue's media. Records are classified in this order: abandoned chat,
 * interflowed, completed; anything else returns null. A completed record feeds two spectra,
 * OverallCompletedTalk and then CompletedTalk, both keyed by answered time. Abandoned and
 * interflowed records are keyed by record time.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCQueueSpectrumDataMgr : SpectrumDataMgr
    {
        private MCCQueue m_Queue = null;
        public MCCQueueSpectrumDataMgr(Device queue)
            : base(queue)
        {
            // Throws unless the device is a queue; m_Queue stays null when the queue is not an
            // MCCQueue.
            if (DeviceTypes.Queue != queue.Type)
                throw new Exception("MCCQueueSpectrumDataMgr - Device Type should be a queue");
            m_Queue = queue as MCCQueue;
        }

        public override SpectrumData CreditInterval(IRecord record)
        {
            bool bRecCredited = false;
            SpectrumData Data = null;

            if (RecordHelper.IsMCC(record))
            {
                ALVOTORecord MCCRecord = record as ALVOTORecord;
                
                SpectrumTypes spectrumType;
                if (MCCRecord.CheckForAbandonChat())
                    spectrumType = SpectrumTypes.Abandoned;
                else if (MCCRecord.IsInterflowed)
                    spectrumType = SpectrumTypes.Interflowed;
                else if (MCCRecord.IsCompleted)
                {
                    // The OverallCompletedTalk result is not returned. Its success flag is
                    // overwritten by the CompletedTalk credit below.
                    if ((Data = GetCreateInterval(MCCRecord.Parser.AnsweredTime, SpectrumTypes.OverallCompletedTalk)) != null)
                        bRecCredited = Data.CreditInterval(record);

                    Data = null;
                    spectrumType = SpectrumTypes.CompletedTalk;
                }
                else
                    return null;

                // The return value reflects only this last credit.
                Data = GetCreateInterval(MCCRecord.IsCompleted ? MCCRecord.Parser.AnsweredTime : MCCRecord.Parser.RecordTime, spectrumType);
                if (Data != null)
                    bRecCredited = Data.CreditInterval(record);
            }
            
            if (!bRecCredited)
                return null;

            return Data;
        }

        
        /// <summary>
        /// Email queues get MCCEmailQueueSpectrumData and every other media type gets
        /// MCCQueueSpectrumData. Without a device or media server, the base class's instance is
        /// returned.
        /// </summary>
        protected override SpectrumData CreateIntervalData(DateTime date, SpectrumTypes type)
        {
            SpectrumData newIntrData = base.CreateIntervalData(date, type);
            IMedia media = null;
            if (Device != null)
            {
                media = Device.MediaServer;
            }
            if (media != null)
            {
                if (media.NodeType == NodeTypes.MCCEmail)
                    newIntrData = new MCCEmailQueueSpectrumData(Device, date, type);
                else
                    newIntrData = new MCCQueueSpectrumData(Device, date, type);
            }
            return newIntrData;
        }
    }
}
