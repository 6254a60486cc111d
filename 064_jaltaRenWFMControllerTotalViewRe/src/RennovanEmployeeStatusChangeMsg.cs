/*
 * Wraps one RennovanEmployeeStateInfo as a STATCHG message: a header with a timestamp, followed by
 * that employee's record.
 */
using System;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class RennovanEmployeeStatusChangeMsg : MsgHeader
    {
        RennovanEmployeeStateInfo m_EmployeeState;

        public RennovanEmployeeStatusChangeMsg(RennovanEmployeeStateInfo employeeState)
        {
            MsgType = MsgTypes.StatChg;
            RecordCount = 1;
            m_EmployeeState = employeeState;
        }

        /// <summary>
        /// The header time is the current UTC time, or the event start if that is later; for
        /// example, now 09:00:00 and start 09:00:03 give 09:00:03. The null state that MsgFactory
        /// passes makes this call throw.
        /// </summary>
        public override string Serialize()
        {
            System.DateTime timeOrientation = System.DateTime.Now.ToUniversalTime();
            DateTime refT = m_EmployeeState.EventStartedAt.ToUniversalTime();

            TimeSpan dt = timeOrientation.Subtract(refT);
            if (dt.TotalSeconds < 0.0)
            {
                timeOrientation = refT;
            }
            return base.Serialize(timeOrientation) + m_EmployeeState.Serialize();
        }

    }

}
