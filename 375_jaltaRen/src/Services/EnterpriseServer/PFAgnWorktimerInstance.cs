using System;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer.Offboard;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Worktimer for a conversation agent of an offboard (SIP) media; cancellation goes to the
    /// media as an offboard cancel-worktimer device control, as the server's other offboard
    /// device controls do.
    /// </summary>
    public class PFAgnWorktimerInstance : PFWorktimerInstance
    {
        public PFAgnWorktimerInstance(ConvAgent target, TimeSpan timerDuration, DateTime startTime, PFWorktimerManager manager, StatisticMgr statisticMgr, bool usingClassificationCodes, bool killWorktimerOnClassificationCode)
            : base(target, timerDuration, startTime, manager, statisticMgr)
        {
            UsingClassificationCodes = usingClassificationCodes;
            KillOnClassificationCode = killWorktimerOnClassificationCode;
        }

        public override void CancelWorktimer()
        {
            var msg = new OffboardDeviceControlMsg(0, DeviceCtrlActionType.CancelWorkTimer, Int32.Parse(m_agent.MediaServer.ID), m_agent.ID,
                                                   string.Empty, storedClientMachineIP, storedClientHandle, MessageId, string.Empty,
                                                   storedClientUserName, null, string.Empty, DateTime.UtcNow);
            msg.Handle();
        }
    }
}
