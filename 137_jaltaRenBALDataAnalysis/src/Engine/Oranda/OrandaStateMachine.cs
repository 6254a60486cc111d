/*
 * Reuses SX2KStateMachine and only swaps its SMDR record factory, so each SMDR record the machine
 * creates is an OrandaSmdrRecord.
 */
using System.Diagnostics.CodeAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda
{
    public class OrandaStateMachine : SX2KStateMachine
    {
        [ExcludeFromCodeCoverage]
        public OrandaStateMachine(string mediaServer, StatisticMgr deviceMgr, ICallSequencer callSeq) : base(mediaServer, deviceMgr, callSeq) { }

        protected override ISMDRRecord CreateNewSmdrRecord(ISMDRParser parser, MediaServer media)
        {
            // Passes the manager, sequencer and last processed SMDR record held in base state to
            // the new record.
            return new OrandaSmdrRecord(media, m_DeviceMgr, m_callSequencer, parser, m_LastProcessedSMDRRecord);
        }
    }
}
