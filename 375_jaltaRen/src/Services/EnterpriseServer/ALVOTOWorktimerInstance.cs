using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Services.EnterpriseServer.MCC;

namespace jaltaRen.Services.EnterpriseServer
{
   /// <summary>
   /// Worktimer for agents on a media server node; cancellation is raised as an agent
   /// cancel-worktimer event that the agent's media server node processes like a received record.
   /// </summary>
   public class ALVOTOWorktimerInstance : PFWorktimerInstance
   {
       /// <summary>
       /// The message id defaults to empty and is passed unchanged into the cancel event.
       /// </summary>
       public ALVOTOWorktimerInstance(Agent target, TimeSpan timerDuration, DateTime startTime, PFWorktimerManager manager, StatisticMgr statisticMgr, string specificMessageId = "")
           : base(target, timerDuration, startTime, manager, statisticMgr)
       {
           this.MessageId = specificMessageId;
       }

       #region Overrides

       /// <summary>
       /// Cancel the worktimer by generating a cancel worktimer event for the agent and passing it 
       /// to the node of the agent's media server.
       /// </summary>
       public override void CancelWorktimer()
       {
           // Notice that for Second-tick, regardless server-time or client-time, eventTime doesn't matter.
           DateTime eventTime = (this.Expiry - this.CurrentTime).Duration() <= TimeSpan.FromSeconds(1) ?
                                this.Expiry : this.CurrentTime;

           // The event takes the client name and IP stored on this instance, so it appears to come
           // from the requesting client.
           string record = MCCEventGenerator.GetMCCEventGenerator(m_agent.MediaServer.ID).MakeEventAgentCancelWorkTimer(eventTime,
                           m_agent.ID,
                           this.storedClientUserName, this.storedClientMachineIP, this.MessageId);
           // Fed to the same node the generator was chosen for, so the event is handled on the
           // agent's own media server.
           EnterpriseServer.GetInstance().NodeMgr.GetNode(m_agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCCEvent, record);
       }

       #endregion
   }
}
