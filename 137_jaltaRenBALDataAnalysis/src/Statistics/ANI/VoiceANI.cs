using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.ANI
{
    /// <summary>
    ///     "This holds real time information for all ANI Numbers in the system.  It can
    ///     also store history information on a period interval basis.  All real time
    ///     information is program lifetime only and can be reset using the Reset method.&lt;br/&gt;
    ///     &lt;br/&gt;
    ///     This class contains CallStats objects for each VoiceANI in the system.  Call
    ///     credit records are routed through this class and passed onto the destination
    ///     member object.  It also tracks real time and historical VoiceANI period interval
    ///     information.  Daily statistics are also maintained by this class for VoiceANIs.
    ///     &lt;!b&gt;VoiceANI real time information is purged at midnight!&lt;/b&gt;  During setup all
    ///     VoiceANIs defined are created and readied.  If at runtime a VoiceANI call credit
    ///     or other record is detected for a ANI that doesn&apos;t exist, the ANI is created
    ///     automatically."
    /// </summary>
    public class VoiceANI : ANIDigits
    {
        /// <summary>
        /// Creates the interval manager immediately, so Flush and CreditSMDR can use it without a
        /// null check.
        /// </summary>
        public VoiceANI(Guid pKey, string iD, string name, StatisticMgr deviceMgr) : base(pKey, iD, name, deviceMgr)
        {
            m_IntervalData = new VoiceANIIntervalDataMgr(this);
        }

        // call interval
        private VoiceANIIntervalDataMgr m_IntervalData;

        #region Flush

        /// <summary>
        ///     "Flushes the d changes to db."
        /// </summary>
        /// <returns>
        ///     "A bool indicating success/failure."
        /// </returns>
        public override bool Flush()
        {
            // Interval data is written only after the base flush succeeds, so a failed base flush
            // leaves the interval bins unsaved and still pending.
            if (!base.Flush())
            {
                return false;
            }
            
            // Intervals are flushed against the SMDR clock for this device's media, not the wall
            // clock.
            m_IntervalData.Flush(StatisticManager.GetSMDRTimeByMedia(GetMediaID()));

            return true;
        }

        #endregion Flush

        #region Credit

        /// <summary>
        ///     "Perform a direct credit to the device."
        /// </summary>
        /// <param name="record">
        ///     "Call record to apply."
        /// </param>
        /// <returns>
        ///     "A bool indicating success/failure."
        /// </returns>
        public override bool CreditDevice(IRecord record)
        {
            if (!base.CreditDevice(record))
            {
                return false;
            }

            // The ACD test comes before the SMDR test, so a record matching both is credited only
            // as ACD.
            if (RecordHelper.IsACD(record))
            {
                CreditACD(record as IACDRecord);
            }

            else if (RecordHelper.IsSMDR(record))
            {
                CreditSMDR(record);
            }

            else if (Logger.ShouldLog(Level.Comment)) Logger.Log(Level.Comment, "Unknown Record Type: " + record.RecordType.ToString());
            // Unknown record types still return true, so the caller treats them as handled.
            return true;

        }

        #endregion Credit   

        #region ResetStats

        /// <summary>
        ///     "Resets the call stats for all data types."
        /// </summary>
        public override void ResetStats() 
        {
            if (m_IntervalData != null && StatisticManager != null)
            {
                // Reset uses the ACD time of media "0" for every device, not this device's own
                // media.
                m_IntervalData.ResetStats(StatisticManager.GetACDTimeByMedia("0"));
            }
        }

        #endregion ResetStats
       
        #region ACD

        /// <summary>
        ///     "Credit for an ACD record."
        /// </summary>
        /// <param name="record">
        ///     "ACD Call Record to credit for."
        /// </param>
        private void CreditACD(IACDRecord record)
        {               
        }

        #endregion ACD

        #region SMDR

        /// <summary>
        ///     "Credit for an SMDR record."
        /// </summary>
        /// <param name="record">
        ///     "Non ACD Call Record to credit for."
        /// </param>
        private void CreditSMDR(IRecord record)
        {            
            // Only SMDR records reach the interval bins for this class.
            m_IntervalData.CreditInterval(record);
        }
        #endregion SMDR
    }
}
