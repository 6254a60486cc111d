/*
 * Implements IAdvancedInspectionEngine with methods that do nothing, so callers can run every
 * crediting hook and SummaryComplete against it and no rows or files are produced. Unlike
 * AdvancedInspectionEngine, it has no record, call or state-change handlers and nothing to close.
 */
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    class NullAdvancedInspectionEngine : IAdvancedInspectionEngine
    {
        public void SummaryComplete()
        {

        }

        /// <summary>
        /// Each queue, extension, account code, DNIS and agent hook takes the same arguments as the
        /// real engine but ignores them.
        /// </summary>
        public void CreditStarting(Queue voiceQueue, QueueByPeriodData data)
        {

        }

        public void CreditFinished(Queue voiceQueue, QueueByPeriodData data)
        {

        }

        public void CreditStarting(Extn voiceExtn, ExtnInterval data)
        {

        }

        public void CreditFinished(Extn voiceExtn, ExtnInterval data)
        {

        }

        public void CreditStarting(AccCode accCode, VoiceAccCodeInterval data)
        {

        }

        public void CreditFinished(AccCode accCode, VoiceAccCodeInterval data)
        {

        }

        public void CreditStarting(DNISDigits dnis, DNISIntervalData data)
        {

        }

        public void CreditFinished(DNISDigits dnis, DNISIntervalData data)
        {

        }

        public void CreditStarting(Agent voiceAgent, VoiceAgentInterval data)
        {

        }

        public void CreditFinished(Agent voiceAgent, VoiceAgentInterval data)
        {

        }
    }
}
