/*
 * Keeps running, non-interval totals of answered calls for one voice extension against one DNIS,
 * split into ACD and non-ACD counts, durations and time-to-answer sums. Credit sends each record
 * by kind to a handler, and the SMDR handler decides the category through the record's own
 * CreditAnswerACD and CreditAnswerNonACD checks. Flush clears the dirty flag and saves the totals
 * through the extension's statistics stream.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class ExtnByDNISData : DeviceByDeviceData, IEmployeeByDNISData
    {
        #region MemberVariables

        int m_ACDCount;
        int m_ACDDuration;
        int m_NonACDCount;
        int m_NonACDDuration;
        int m_ACDTotalTTAns;
        int m_NonACDTotalTTAns;
              #endregion

        public override DataTypes Type
        { 
            get { return DataTypes.AgentByDNIS; }
        }

        public int ACDCount
        { 
            get 
            { 
                return m_ACDCount; 
            } 
            set 
            { 
                m_ACDCount = value; 
                // Each setter marks the data dirty, so every += in CreditSMDR flags the totals for
                // the next Flush.
                Dirty = true; 
            } 
        }
        
        public int ACDDuration
        {
            get
            {
                return m_ACDDuration;
            }
            set
            {
                m_ACDDuration = value;
                Dirty = true;
            }
        }

        public int NonACDCount
        {
            get
            {
                return m_NonACDCount;
            }
            set
            {
                m_NonACDCount = value;
                Dirty = true;
            }
        }

        public int NonACDDuration
        {
            get
            {
                return m_NonACDDuration;
            }
            set
            {
                m_NonACDDuration = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Offered sums only answered counts, ACD plus non-ACD; for example 4 ACD and 3 non-ACD
        /// give 7.
        /// </summary>
        public int Offered
        {
            get
            {
                return m_ACDCount + m_NonACDCount;
            }
        }

        public int ACDTotalTimeToAnswer
        {
            get
            {
                return m_ACDTotalTTAns;
            }
            set
            {
                m_ACDTotalTTAns = value;
                Dirty = true;
            }
        }

        public int NonACDTotalTimeToAnswer
        {
            get
            {
                return m_NonACDTotalTTAns;
            }
            set
            {
                m_NonACDTotalTTAns = value;
                Dirty = true;
            }
        }

        public ExtnByDNISData(Device extn, Device dnis):base(extn,dnis)
        {
            // The extension must be the primary device and the DNIS the parent; any other device
            // type for the first argument makes construction throw.
            if (DeviceTypes.VoiceExtension != extn.Type )
            {
                throw new Exception("Device is not an Extn");
            }
        }

        public override bool Credit(IRecord record)
        {
            // The base result is kept only for records that are neither ACD nor SMDR; for those
            // two kinds the handler's result replaces it.
            bool bRet = base.Credit(record);

            if (RecordHelper.IsACD(record))
            {
                bRet = CreditACD((record as IACDRecord));
            }
            else if (RecordHelper.IsSMDR(record))
            {
                bRet = CreditSMDR(record);
            }
            return bRet;
        }        

        public override bool Flush(DateTime time)
        {
            Dirty = false;

            // The stream update is attempted only when the base flush returns true.
            return base.Flush(time) &&
                Device.StatisticManager.VoiceDeviceStatStream.UpdateEmployeeByDNISData(this);
        }

        private bool CreditACD(IACDRecord record)
        {        
            return false;
        }
        private bool CreditSMDR(IRecord record)
        {
            if (Device == null)
            {
                return false;
            }

            ISMDRRecord SMDRRecord = RecordHelper.SMDRCast(record);
            if (SMDRRecord == null)
            {
                return false;
            }

            int durationAdjust = 0;
            int ttaAdjust = 0;
            bool pegCount = false;
            bool bRet = false;
            // The ACD check is made first, so a record that both checks would accept is credited
            // as ACD only.
            if (SMDRRecord.CreditAnswerACD(Device, ref pegCount, ref durationAdjust, ref ttaAdjust))
            {
                if (pegCount)
                {
                    ACDCount++;
                }
                // Duration and time to answer are added whether or not the call was pegged;
                // pegCount only decides whether the count goes up.
                ACDDuration += durationAdjust;
                ACDTotalTimeToAnswer += ttaAdjust;
                bRet = true;
                
            }
            else if (SMDRRecord.CreditAnswerNonACD(Device, ref pegCount, ref durationAdjust, ref ttaAdjust))
            {
                if (pegCount)
                {
                    NonACDCount++;
                }
                NonACDDuration += durationAdjust;
                NonACDTotalTimeToAnswer += ttaAdjust;
                bRet = true;
            }
            return bRet;
        }
    }
}
