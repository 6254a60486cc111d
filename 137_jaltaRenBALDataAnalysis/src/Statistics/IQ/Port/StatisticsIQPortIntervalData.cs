/*
 * Accumulates per-interval call figures for one IQ port from IQ SMDR records: calls answered,
 * layers entered, answered calls ending in the port, calls transferred out and total call seconds.
 * CreditInterval decides what each record adds and uses the port's LastCallID so consecutive
 * records of one call are counted as a single answer. Every counter setter marks the interval
 * dirty. Flush writes through base.Flush and then the statistic manager's IQ port by-period
 * update, and keeps Dirty set when either step fails.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.MCC;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port
{
    public class StatisticsIQPortIntervalData : IntervalData
    {
        private int m_NumberOfCallsAnswered;
        private int m_NumberOfLayersEntered;
        private int m_NumberOfCallsAnsweredEndingInPort;
        private int m_NumberOfCallsAnsweredTransferredFromPort;
        private int m_TotalDurationSeconds;
        /// <summary>
        /// Typed reference to the port, kept so CreditInterval can read and update its LastCallID.
        /// </summary>
        private StatisticsIQPort m_Port;

        /// <summary>
        /// Each setter also sets Dirty, so every increment in CreditInterval marks the interval for
        /// flushing.
        /// </summary>
        public int NumberOfCallsAnswered
        {
            get
            {
                return m_NumberOfCallsAnswered;
            }
            set
            {
                m_NumberOfCallsAnswered = value;
                Dirty = true;
            }
        }

        public int NumberOfLayersEntered
        {
            get
            {
                return m_NumberOfLayersEntered;
            }
            set
            {
                m_NumberOfLayersEntered = value;
                Dirty = true;
            }
        }

        public int NumberOfCallsAnsweredEndingInPort
        {
            get
            {
                return m_NumberOfCallsAnsweredEndingInPort;
            }
            set
            {
                m_NumberOfCallsAnsweredEndingInPort = value;
                Dirty = true;
            }
        }

        public int NumberOfCallsAnsweredTransferredFromPort
        {
            get
            {
                return m_NumberOfCallsAnsweredTransferredFromPort;
            }
            set
            {
                m_NumberOfCallsAnsweredTransferredFromPort = value;
                Dirty = true;
            }
        }

        public int TotalDurationSeconds
        {
            get
            {
                return m_TotalDurationSeconds;
            }
            set
            {
                m_TotalDurationSeconds = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Throws ArgumentException unless the port's Type is DeviceTypes.IQPort.
        /// </summary>
        public StatisticsIQPortIntervalData(DateTime time, StatisticsIQPort port)
            : base(time, port)
        {
            if (port.Type != DeviceTypes.IQPort)
            {
                throw new ArgumentException("port must be of type iQueueExtension", "port");
            }
            m_Port = port;
        }

        /// <summary>
        /// Returns false for any record that is not an IQSMDRRecord. Otherwise it returns true when
        /// the inbound crediting, the transfer-out crediting or both apply to this device.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            IQSMDRRecord iqRecord = record as IQSMDRRecord;
            if (iqRecord == null)
            {
                return false;
            }

            // Number of calls answered
            int callDurationSeconds = 0;
            bool answeredCallResult = false;
            bool credited = false;
            // CreditSmartChoiceInbound fills answeredCallResult and callDurationSeconds through
            // its ref parameters.
            if (iqRecord.CreditSmartChoiceInbound(Device, ref answeredCallResult, ref callDurationSeconds))
            {
                // Only the last call ID is kept, so records for calls A, A, B add 2 answers, while
                // A, B, A add 3.
                if (answeredCallResult && m_Port.LastCallID != iqRecord.Parser.CallID)
                {
                    // this is the first device interval for the port for this call
                    NumberOfCallsAnswered++;
                    m_Port.LastCallID = iqRecord.Parser.CallID;
                }

                // Counted once per credited record, not once per call.
                if (iqRecord.Layer != null)
                {
                    // if there is a layer recorded for this call,
                    // then indicate that the call entered a layer
                    NumberOfLayersEntered++;
                }

                // A null exit code counts the answered call as ending in this port.
                if (iqRecord.ExitCode == null)
                {
                    NumberOfCallsAnsweredEndingInPort++;
                }

                TotalDurationSeconds += callDurationSeconds;
                credited = true;
            }

            // Checked independently of the inbound branch, so a single record can credit both.
            if (iqRecord.CreditTransferredOut(Device))
            {
                NumberOfCallsAnsweredTransferredFromPort++;
                credited = true;
            }
            return credited;
        }

        /// <summary>
        /// Dirty is cleared before writing and set again if the base flush or stream update
        /// fails.
        /// </summary>
        public override bool Flush()
        {
            Dirty = false;
            bool flushed = false;
            try
            {
                // The && short-circuits, so the stream update runs only after base.Flush succeeds.
                // If an exception is thrown, the finally block still restores Dirty before the
                // exception propagates.
                flushed = base.Flush() && Device.StatisticManager.VoiceDeviceStatStream.UpdateIQPortByPeriodStats(this);
            }
            finally
            {
                if (!flushed)
                {
                    Dirty = true;
                }
            }
            return flushed;
        }
    }
}
