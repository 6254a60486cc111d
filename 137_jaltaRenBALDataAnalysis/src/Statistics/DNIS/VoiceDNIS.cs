/*
 * Keeps a voice DNIS's statistics in three stores: the inherited IntervalData, an IQ-only interval
 * store and the DeviceByDevice breakdown. Single records enter through CreditDevice(IRecord),
 * which routes ACD records to IntervalData alone and SMDR records to all three stores, but only
 * when the record's call sequencer is realtime-enabled. Whole calls enter through
 * CreditDevice(Call), which credits both interval stores and every device mapped from the call's
 * successful records. Flush, ResetStats and the date-change hooks act on the stores, each timed by
 * this media server's ACD or SMDR clock.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    public class VoiceDNIS : StatsDNIS
    {
        /// <summary>
        /// Credits only records related to IQ extensions; its CreditInterval returns null when
        /// nothing was credited.
        /// </summary>
        private readonly VoiceIQDNISIntervalDataMgr m_IqIntervalData;
        /// <summary>
        /// Set true only for the duration of the IQ store's credit call in CreditSMDR, false
        /// otherwise.
        /// </summary>
        public bool IsCreditingAsIQDNIS { get; set; }
        /// <summary>
        /// Set false at construction and never changed in this class.
        /// </summary>
        public bool IsCreditingAsACD { get; set; } 

        public VoiceDNIS(Guid pKey, MediaServer mediaID, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaID, iD, name, deviceMgr)
        {
            m_IqIntervalData = new VoiceIQDNISIntervalDataMgr(this);
            IsCreditingAsIQDNIS = false;
            IsCreditingAsACD = false;
        }

        /// <summary>Save any uncommitted data to disk.</summary>
        /// <returns>True if successful.</returns>
        public override bool Flush()
        {
            // A failed base flush returns false before any store is written.
            if (base.Flush() == false)
                return false;

            // Every store is flushed with the SMDR time of this media server.
            IntervalData.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));
            m_IqIntervalData.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));
            DeviceByDevice.Flush(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));

            return true;
        }

        public override bool CreditDevice(IRecord record)
        {
            if (base.CreditDevice(record) == false)
                return false;

            // ACD is tested before SMDR; an unknown record type is only logged, and the method
            // still returns true.
            if (RecordHelper.IsACD(record))
                CreditACD((record as IACDRecord));
            else if (RecordHelper.IsSMDR(record))
                CreditSMDR(record);
            else
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Error, "Unknown Record Type" + record.RecordType.ToString());

            return true;
        }

        public override bool CreditDevice(Sequencer.Call call)
        {
            // Both interval stores get the call; the IQ store itself decides whether it is
            // IQ-related.
            IntervalData.CreditInterval(call);
            m_IqIntervalData.CreditInterval(call);

            // ANI comes only from a core record that parsed with Success; otherwise ani stays null
            // and is still passed to the IQ trunk credit below.
            ISMDRRecord rec = RecordHelper.SMDRCast(call.CoreRecord);
            ANIDigits ani = null;                    
            if (rec != null)
            {
                if(rec.ANIDigits != null && rec.LastError == SMDRRecordReturnCodes.Success)
                {
                    ani = rec.ANIDigits;
                    DeviceByDevice.Credit(ani, rec);
                }

            }
            // Records with any LastError other than Success are skipped entirely.
            foreach (ISMDRRecord r in call.RecordList)            
            {
                if (r.LastError == SMDRRecordReturnCodes.Success)
                {
                    List<Device> deviceMapDevices = GetDeviceMapDevices(r);
                    foreach (Device untypedDevice in deviceMapDevices)
                    {
                        DeviceByDevice.Credit(untypedDevice, r);

                        // Am I an IQ? Then credit the trunk!
                        if(untypedDevice.Type == DeviceTypes.IQ)
                            DeviceByDevice.Credit(untypedDevice, ani, r);
                    }
                }
            }

            return true;
        }

        public override void ResetStats()
        {
            // Interval stores reset against ACD time, DeviceByDevice against SMDR time.
            if (IntervalData != null && StatisticManager != null)
                IntervalData.ResetStats(StatisticManager.GetACDTimeByMedia(MediaServer.ID));

            if (m_IqIntervalData != null && StatisticManager != null)
                m_IqIntervalData.ResetStats(StatisticManager.GetACDTimeByMedia(MediaServer.ID));

            if (DeviceByDevice != null && StatisticManager != null)
                DeviceByDevice.ResetStats(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));
        }

        /// <summary>
        /// A new work date has started
        /// </summary>
        public override void ACDDateChanged()
        {
            //Since I credit intervalData as both an ACD and SMDR queue, I have to move the variability
            // Into the child DeviceByDevice component, so that's all I need to reset.
            DeviceByDevice.ResetStats(StatisticManager.GetACDTimeByMedia(GetMediaID()));
        }

        /// <summary>
        /// A new work date has started
        /// </summary>
        public override void SMDRDateChanged()
        {
            // Reset SMDR-based device-by-device sets
            if (DeviceByDevice != null && StatisticManager != null)
            {
                // Only DeviceByDevice is cleared here; interval data is left intact.
                DeviceByDevice.ResetStats(StatisticManager.GetSMDRTimeByMedia(MediaServer.ID));
            }
        }

        private void CreditACD(IACDRecord record)
        {
            IntervalData.CreditInterval(record);
        }
        /// <summary>
        /// Collects up to five devices in fixed order: dialed queue, calling agent, calling
        /// extension, called agent, called extension. Nulls are skipped, so a record with only a
        /// dialed queue and a called extension yields two entries, and one with none yields an
        /// empty list; duplicates are not removed.
        /// </summary>
        private List<Device> GetDeviceMapDevices(ISMDRRecord smdr)
        {
            List<Device> devices = new List<Device>();
            
            if (smdr.DigitsDialedQueue != null)
                devices.Add(smdr.DigitsDialedQueue);

            if (smdr.CallingAgent != null)
                devices.Add(smdr.CallingAgent);
            if (smdr.CallingExtn != null)
                devices.Add(smdr.CallingExtn);

            if (smdr.CalledAgent != null)
                devices.Add(smdr.CalledAgent);
            if (smdr.CalledExtn != null)
                devices.Add(smdr.CalledExtn);

            return devices;
        }

        private void CreditSMDR(IRecord record)
        {
            ISMDRRecord rec = RecordHelper.SMDRCast(record);
            //8.3 had a bug. IQ calls thru orchestras were being credited improperly. See MCR #5139
            //so be sure we only credit on the IQ record... ALSO, only credit as realtime...
            if (rec != null && rec.CallSequencer != null && rec.CallSequencer.RealtimeEnabled)
            {
                // The general interval store is credited before the IQ store, which may decline
                // the same record.
                IntervalData.CreditInterval(record);
                
                IsCreditingAsIQDNIS = true;
                m_IqIntervalData.CreditInterval(record);
                IsCreditingAsIQDNIS = false;
            
                foreach (Device d in GetDeviceMapDevices(rec))
                {
                    DeviceByDevice.Credit(d, rec);
                }
            }
        }

    }

}
