/*
 * Wraps one AgentStateInfo as a STATCHG message: a header with a timestamp, followed by that
 * agent's record.
 */
using System;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class AgentStatusChangeMsg : MsgHeader
    {

        AgentStateInfo m_AgentState;

        public AgentStatusChangeMsg(AgentStateInfo agentState)
        {
            MsgType = MsgTypes.StatChg;
            RecordCount = 1;
            m_AgentState = agentState;
        }

        /// <summary>
        /// The header time is the current UTC time, or the event start if that is later; for
        /// example, now 14:00:00 and start 14:00:05 give 14:00:05. The null state that MsgFactory
        /// passes makes this call throw.
        /// </summary>
        public override string Serialize()
        {
            System.DateTime timeOrientation = System.DateTime.Now.ToUniversalTime();

            DateTime refT = m_AgentState.EventStartedAt.ToUniversalTime();

            TimeSpan dt = timeOrientation.Subtract(refT);
            if (dt.TotalSeconds < 0.0)
            {
                timeOrientation = refT;
            }

            return base.Serialize(timeOrientation) + m_AgentState.Serialize();
        }

    }

}
